/*
 * Draws a Button flat in one of four colour sets, picked from its enabled, pressed and hover
 * state. Mouse and enabled events set two flags and invalidate; OnPaint then takes CurrentFace and
 * draws fill, border and centred text itself, without the base paint. The designer stores each set
 * by its content, and assigning null to a face property puts a new default face in its place.
 */
using System.ComponentModel;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// The colours of one state of a WWC_FlatButton.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WWC_ColorFace
    {
        /// <summary>
        /// These defaults match the system button colours, so a new face looks like an ordinary
        /// control until it is changed.
        /// </summary>
        public Color Border { get; set; } = SystemColors.ControlDark;
        public Color Fill { get; set; } = SystemColors.Control;
        public Color Text { get; set; } = SystemColors.ControlText;
    }

    /// <summary>
    /// Flat button painted with a fill, a border and text colour for each state: normal, hover,
    /// pressed and disabled.
    /// </summary>
    public class WWC_FlatButton : Button
    {
        private bool _Hover;
        private bool _Pressed;
        private WWC_ColorFace _NormalColor = new();
        private WWC_ColorFace _HoverColor = new();
        private WWC_ColorFace _PressedColor = new();
        /// <summary>
        /// The disabled face differs from the others only by its grey text.
        /// </summary>
        private WWC_ColorFace _DisabledColor = new() { Text = SystemColors.GrayText };

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WWC_ColorFace NormalColor { get => _NormalColor; set { _NormalColor = value ?? new(); Invalidate(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WWC_ColorFace HoverColor { get => _HoverColor; set { _HoverColor = value ?? new(); Invalidate(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WWC_ColorFace PressedColor { get => _PressedColor; set { _PressedColor = value ?? new(); Invalidate(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WWC_ColorFace DisabledColor { get => _DisabledColor; set { _DisabledColor = value ?? new(); Invalidate(); } }

        /// <summary>
        /// Disabled wins over pressed, and pressed over hover: a disabled button under the mouse
        /// shows DisabledColor.
        /// </summary>
        private WWC_ColorFace CurrentFace
        {
            get
            {
                if (!Enabled) return _DisabledColor;
                if (_Pressed) return _PressedColor;
                if (_Hover) return _HoverColor;
                return _NormalColor;
            }
        }

        protected override void OnMouseEnter(EventArgs e) { _Hover = true; Invalidate(); base.OnMouseEnter(e); }

        /// <summary>
        /// Leaving also clears pressed, so dragging off with the button held shows the normal face,
        /// and coming back shows hover until the next press.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { _Hover = false; _Pressed = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button shows the pressed face; other buttons still reach the base
            // handler.
            if (mevent.Button == MouseButtons.Left) { _Pressed = true; Invalidate(); }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Any released button clears pressed, whichever one set it.
            _Pressed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            var face = CurrentFace;
            var g = pevent.Graphics;
            // When BackColor has alpha below 255, the parent's colour clears the surface; it only
            // shows where face.Fill itself is partly transparent, because the fill and border
            // cover the whole client area.
            g.Clear(BackColor.A < 255 && Parent != null ? Parent.BackColor : BackColor);
            // Width−1 and Height−1 put the border's right and bottom edges on the last pixel
            // column and row.
            var rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var fill = new SolidBrush(face.Fill))
                g.FillRectangle(fill, rect);
            using (var border = new Pen(face.Border))
                g.DrawRectangle(border, rect);
            // The text uses ClientRectangle, not rect, and SingleLine keeps it on one line even if
            // it holds line breaks.
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, face.Text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
