/*
 * A Button that paints one of three images in place of its usual look, picked from its enabled and
 * hover state, and uses the standard Button painting when that pick gives no image. Mouse enter
 * and leave keep the hover flag; these and enabled changes invalidate so that OnPaint picks again.
 * Only NormalImage sets the size: AutoSize resizes to it when it is assigned, and GetPreferredSize
 * reports it.
 */
using System.ComponentModel;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// Button drawn as an image: NormalImage, HoverImage while the mouse is over it, DisabledImage
    /// while disabled (each falls back to NormalImage). Without images it draws as a plain button.
    /// </summary>
    public class WWC_ImageButton : Button
    {
        private Image? _NormalImage;
        private Image? _HoverImage;
        private Image? _DisabledImage;
        private bool _Hover;

        [DefaultValue(null)]
        public Image? NormalImage
        {
            get => _NormalImage;
            // Setting NormalImage may resize the button, while the other two images only repaint.
            set { _NormalImage = value; OnImageChanged(); }
        }

        [DefaultValue(null)]
        public Image? HoverImage
        {
            get => _HoverImage;
            set { _HoverImage = value; Invalidate(); }
        }

        [DefaultValue(null)]
        public Image? DisabledImage
        {
            get => _DisabledImage;
            set { _DisabledImage = value; Invalidate(); }
        }

        /// <summary>
        /// Disabled is checked first, so a disabled button under the mouse shows the disabled
        /// image, or NormalImage when there is none.
        /// </summary>
        private Image? CurrentImage
        {
            get
            {
                if (!Enabled)
                    return _DisabledImage ?? _NormalImage;
                if (_Hover)
                    return _HoverImage ?? _NormalImage;
                return _NormalImage;
            }
        }

        private void OnImageChanged()
        {
            // The size follows NormalImage only; the hover and disabled images are stretched into
            // that same area.
            if (AutoSize && _NormalImage != null)
                Size = _NormalImage.Size;
            Invalidate();
        }

        /// <summary>
        /// With no NormalImage the button measures as a standard Button.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // AutoSize fits the button to its image.
            return _NormalImage?.Size ?? base.GetPreferredSize(proposedSize);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _Hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _Hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            var image = CurrentImage;
            // Hover and disabled fall back to NormalImage, so this happens only when NormalImage
            // is null; the base then paints the text and frame.
            if (image == null)
            {
                base.OnPaint(pevent);
                return;
            }
            // A transparent button shows its parent's colour around the image.
            var back = BackColor.A < 255 && Parent != null ? Parent.BackColor : BackColor;
            pevent.Graphics.Clear(back);
            // The image is stretched to the client area, so a 34×30 image in a 68×30 button is
            // drawn twice as wide; the button's Text is not drawn over it.
            pevent.Graphics.DrawImage(image, ClientRectangle);
        }
    }
}
