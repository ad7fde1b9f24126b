namespace GARTEFEN.WildRose.Windows.Utility
{
    /// <summary>
    /// The window calls the forms make to let the mouse move (caption) or size (edges) a borderless
    /// window. Mono has no user32, so these are done here in managed code: after
    /// SendMessage(WM_NCLBUTTONDOWN, hit), the window follows the mouse until the left button is released.
    /// </summary>
    public static class WIN_API
    {
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int HT_CAPTION = 2;
        public const int HT_LEFT = 10;
        public const int HT_RIGHT = 11;
        public const int HT_TOP = 12;
        public const int HT_TOPLEFT = 13;
        public const int HT_TOPRIGHT = 14;
        public const int HT_BOTTOM = 15;
        public const int HT_BOTTOMLEFT = 16;
        public const int HT_BOTTOMRIGHT = 17;

        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONUP = 0x0202;

        /// <summary>
        /// Nothing to release: the pressed control keeps the mouse, and its moves drive the drag.
        /// </summary>
        public static bool ReleaseCapture()
        {
            return true;
        }

        /// <summary>
        /// WM_NCLBUTTONDOWN with a caption or edge hit code starts moving or sizing the form that
        /// owns hWnd. Other messages are not handled and give 0.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            if (msg != WM_NCLBUTTONDOWN || (wParam != HT_CAPTION && (wParam < HT_LEFT || wParam > HT_BOTTOMRIGHT)))
                return IntPtr.Zero;
            var form = System.Windows.Forms.Control.FromHandle(hWnd)?.FindForm();
            if (form == null || form.WindowState != FormWindowState.Normal || System.Windows.Forms.Control.MouseButtons != MouseButtons.Left)
                return IntPtr.Zero;
            Application.AddMessageFilter(new DragFilter(form, wParam));
            return IntPtr.Zero;
        }

        private sealed class DragFilter : IMessageFilter
        {
            private readonly Form _Form;
            private readonly int _Hit;
            private readonly Point _StartCursor = Cursor.Position;
            private readonly Rectangle _StartBounds;

            public DragFilter(Form form, int hit)
            {
                _Form = form;
                _Hit = hit;
                _StartBounds = form.Bounds;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_LBUTTONUP || _Form.IsDisposed || System.Windows.Forms.Control.MouseButtons != MouseButtons.Left)
                {
                    Application.RemoveMessageFilter(this);
                    return false;
                }
                if (m.Msg == WM_MOUSEMOVE)
                {
                    var pos = Cursor.Position;
                    _Form.Bounds = NewBounds(pos.X - _StartCursor.X, pos.Y - _StartCursor.Y);
                }
                return false;
            }

            private Rectangle NewBounds(int dx, int dy)
            {
                var b = _StartBounds;
                if (_Hit == HT_CAPTION)
                {
                    b.Offset(dx, dy);
                    return b;
                }
                var min = new Size(Math.Max(_Form.MinimumSize.Width, 100), Math.Max(_Form.MinimumSize.Height, 60));
                int left = b.Left, top = b.Top, right = b.Right, bottom = b.Bottom;
                if (_Hit is HT_LEFT or HT_TOPLEFT or HT_BOTTOMLEFT) left = Math.Min(left + dx, right - min.Width);
                if (_Hit is HT_RIGHT or HT_TOPRIGHT or HT_BOTTOMRIGHT) right = Math.Max(right + dx, left + min.Width);
                if (_Hit is HT_TOP or HT_TOPLEFT or HT_TOPRIGHT) top = Math.Min(top + dy, bottom - min.Height);
                if (_Hit is HT_BOTTOM or HT_BOTTOMLEFT or HT_BOTTOMRIGHT) bottom = Math.Max(bottom + dy, top + min.Height);
                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }
    }
}
