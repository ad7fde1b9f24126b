/*
 * Shows one Image centred in the control, moved by a pan offset, rotated by an angle and scaled by
 * a zoom, all applied as one Graphics transform in OnPaint. A left-button drag changes the pan.
 * The wheel multiplies or divides the zoom by 1.25 and keeps the point under the pointer still,
 * and Fit works out the zoom at which the rotated image fits. Each action writes these fields and
 * invalidates, and the next paint reads them; the Zoom setter clamps every value it is given.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// Image viewer: zoom (buttons, Zoom, mouse wheel), pan by dragging, fit to the frame and
    /// rotation. Zoom stays between 0.01 and 8 (1% to 800%).
    /// </summary>
    public class WWC_ImageBox : System.Windows.Forms.Control
    {
        public enum EWWC_FitMode
        {
            /// <summary>The whole image fits inside the control.</summary>
            Frame,
        }

        public class WheelZoomedEventArgs : EventArgs
        {
            public float NewZoom { get; }
            public WheelZoomedEventArgs(float newZoom) { NewZoom = newZoom; }
        }

        /// <summary>
        /// Example: ZoomIn from 8 gives 10, which the setter clamps back to 8, so repeated steps
        /// stop at the limits.
        /// </summary>
        private const float C_MinZoom = 0.01f;
        private const float C_MaxZoom = 8f;
        private const float C_ZoomStep = 1.25f;

        /// <summary>
        /// _Pan is in client pixels from the centre; _DragStart and _PanStart hold the mouse point
        /// and the pan at the press that began a drag.
        /// </summary>
        private Image? _Image;
        private float _Zoom = 1f;
        private float _Angle;
        private PointF _Pan;
        private Point _DragStart;
        private PointF _PanStart;
        private bool _Dragging;

        /// <summary>
        /// Raised when the mouse wheel changed the zoom.
        /// </summary>
        public event EventHandler<WheelZoomedEventArgs>? WheelZoomed;

        public WWC_ImageBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(null)]
        public Image? Image
        {
            get => _Image;
            // A new image is centred again but keeps the current zoom and angle.
            set { _Image = value; _Pan = PointF.Empty; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float Zoom
        {
            get => _Zoom;
            // ResetView writes _Zoom directly with 1, which is already inside this range.
            set { _Zoom = Math.Max(C_MinZoom, Math.Min(C_MaxZoom, value)); Invalidate(); }
        }

        /// <summary>
        /// Cursor shown while the image is dragged.
        /// </summary>
        public Cursor PanningCursor { get; set; } = Cursors.SizeAll;

        /// <summary>
        /// Steps compound: 1 → 1.25 → 1.5625, and ZoomOut walks back the same values.
        /// </summary>
        public void ZoomIn() => Zoom = _Zoom * C_ZoomStep;

        public void ZoomOut() => Zoom = _Zoom / C_ZoomStep;

        /// <summary>
        /// Back to 100%, centred, unrotated.
        /// </summary>
        public void ResetView()
        {
            _Zoom = 1f;
            _Angle = 0f;
            _Pan = PointF.Empty;
            Invalidate();
        }

        /// <summary>
        /// Rotates the view by degrees (clockwise).
        /// </summary>
        public void Rotate(float degrees)
        {
            // The remainder keeps the sign, so rotating 0 by −90 gives −90, which RotateTransform
            // draws the same as 270.
            _Angle = (_Angle + degrees) % 360f;
            Invalidate();
        }

        public void Fit(EWWC_FitMode mode)
        {
            // With no image or a zero-sized client area, for example while minimised, the view is
            // left as it is.
            if (_Image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            // Size of the rotated image's bounding box at zoom 1.
            double rad = _Angle * Math.PI / 180d;
            // Example for a 400×300 image: at 0° the box is 400×300, and in a 600×400 client the
            // zoom is min(1.5, 1.333) = 1.333; at 90° cos is 0 and sin is 1, the box is 300×400,
            // and the zoom is min(2, 1) = 1.
            double cos = Math.Abs(Math.Cos(rad)), sin = Math.Abs(Math.Sin(rad));
            double w = _Image.Width * cos + _Image.Height * sin;
            double h = _Image.Width * sin + _Image.Height * cos;
            // Pan is cleared so the fitted image is centred; the fit is computed about the centre.
            _Pan = PointF.Empty;
            Zoom = (float)Math.Min(ClientSize.Width / w, ClientSize.Height / h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (_Image == null)
                return;
            var g = e.Graphics;
            // Shrinking uses bicubic smoothing; at 100% and above nearest neighbour keeps each
            // enlarged pixel a sharp block.
            g.InterpolationMode = _Zoom < 1f ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
            // Each transform call is prepended, so an image point is scaled first, then rotated,
            // then moved to the client centre plus pan; drawing the image centred on the origin
            // makes zoom and rotation turn about its centre.
            g.TranslateTransform(ClientSize.Width / 2f + _Pan.X, ClientSize.Height / 2f + _Pan.Y);
            g.RotateTransform(_Angle);
            g.ScaleTransform(_Zoom, _Zoom);
            g.DrawImage(_Image, -_Image.Width / 2f, -_Image.Height / 2f, _Image.Width, _Image.Height);
            g.ResetTransform();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on any click lets the control receive the wheel messages that follow.
            Focus();
            if (e.Button != MouseButtons.Left || _Image == null)
                return;
            _Dragging = true;
            _DragStart = e.Location;
            _PanStart = _Pan;
            Cursor = PanningCursor;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_Dragging)
                return;
            // The pan is the pan at the press plus the total mouse movement since then, so the
            // image follows the mouse one to one in client pixels at any zoom.
            _Pan = new PointF(_PanStart.X + e.X - _DragStart.X, _PanStart.Y + e.Y - _DragStart.Y);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any released button ends a drag that the left button started.
            if (!_Dragging)
                return;
            _Dragging = false;
            Cursor = Cursors.Default;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_Image == null || e.Delta == 0)
                return;
            float old = _Zoom;
            Zoom = e.Delta > 0 ? _Zoom * C_ZoomStep : _Zoom / C_ZoomStep;
            // At a limit the clamp leaves the zoom unchanged, so neither the pan nor the event
            // changes.
            if (_Zoom == old)
                return;
            // Keep the point under the mouse where it is.
            float k = _Zoom / old;
            float cx = ClientSize.Width / 2f, cy = ClientSize.Height / 2f;
            // The point under the mouse lies d = e.X − cx − pan.X from the image centre and ends
            // up d·k from it, so the new pan is (e.X − cx) − d·k. Example: width 200, cx 100, pan
            // 0, mouse at 150, zoom 1 → 1.25: d = 50 and pan becomes 50 − 62.5 = −12.5, leaving
            // that point at 150.
            _Pan = new PointF((e.X - cx) - (e.X - cx - _Pan.X) * k, (e.Y - cy) - (e.Y - cy - _Pan.Y) * k);
            // There is no Invalidate here, because the Zoom setter already queued a repaint, and
            // that paint runs after this handler and sees the new pan.
            WheelZoomed?.Invoke(this, new WheelZoomedEventArgs(_Zoom));
        }
    }
}
