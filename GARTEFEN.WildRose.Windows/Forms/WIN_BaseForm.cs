using System.ComponentModel;
using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Windows.Forms
{
    /// <summary>
    /// Base of the product's forms: DPI rescaling of designer sizes, Enter/Esc key actions, a
    /// caption band and edges that move and size a borderless form with the mouse, and the window
    /// rectangle to save and restore.
    /// </summary>
    public class WIN_BaseForm : Form
    {
        public enum EW_FormAction
        {
            None,
            /// <summary>Clicks the key's target button.</summary>
            PerformClick,
            /// <summary>Clicks the key's target button; without one, closes with OK.</summary>
            AcceptDialog,
            /// <summary>Closes the form (Cancel).</summary>
            CloseDialog,
            /// <summary>Closes the dialog and returns Cancel.</summary>
            DialogClose_Return____CancelKey,
        }

        private int _CaptionHeight;
        private bool _Resizable;

        [DefaultValue(EW_FormAction.None)]
        public EW_FormAction EnterKeyAction { get; set; }

        [DefaultValue(EW_FormAction.None)]
        public EW_FormAction EscKeyAction { get; set; }

        [DefaultValue(null)]
        public IButtonControl? EnterKeyTargetButton { get; set; }

        [DefaultValue(null)]
        public IButtonControl? EscKeyTargetButton { get; set; }

        /// <summary>
        /// The form's normal (not minimized or maximized) rectangle, to save and hand to RestoreWindowRect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle LastWindowRect => WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;

        /// <summary>
        /// Scales the designer's sizes, laid out at AutoScaleDimensions, to this screen's DPI when
        /// that has not been done yet.
        /// </summary>
        public void NormalizeDesignerDpiAndRescale()
        {
            if (AutoScaleMode != AutoScaleMode.Dpi)
                return;
            SizeF design = AutoScaleDimensions;
            var current = new SizeF(96f * WIN_Func.GetDpiScale(), 96f * WIN_Func.GetDpiScale());
            if (design.Width <= 0 || design.Height <= 0 || design == current)
                return;
            Scale(new SizeF(current.Width / design.Width, current.Height / design.Height));
            AutoScaleDimensions = current;
        }

        /// <summary>
        /// Puts the form back at a saved rectangle, if it is not empty and lies on a screen.
        /// </summary>
        public void RestoreWindowRect(Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(rect)))
                return;
            StartPosition = FormStartPosition.Manual;
            Bounds = rect;
        }

        /// <summary>
        /// The top height pixels (at 96 DPI) of the form, and the labels and pictures in them, drag the form.
        /// </summary>
        public void EnableNCCaption(bool enable, int height)
        {
            _CaptionHeight = enable ? (int)(height * WIN_Func.GetDpiScale()) : 0;
            HookMouse(this);
        }

        /// <summary>
        /// The form's edges size it with the mouse.
        /// </summary>
        public void EnableNCResize(bool enable)
        {
            _Resizable = enable;
            HookMouse(this);
        }

        private readonly HashSet<System.Windows.Forms.Control> _Hooked = new();

        private void HookMouse(System.Windows.Forms.Control control)
        {
            // Each control is hooked once; children added later are hooked as they come.
            if ((control != this && !IsPassive(control)) || !_Hooked.Add(control))
                return;
            control.MouseDown += NC_MouseDown;
            control.MouseMove += NC_MouseMove;
            control.ControlAdded += (_, e) => HookMouse(e.Control);
            foreach (System.Windows.Forms.Control child in control.Controls)
                HookMouse(child);
        }

        /// <summary>
        /// Controls that take no mouse input of their own, through which the caption is grabbed.
        /// </summary>
        private static bool IsPassive(System.Windows.Forms.Control c) => c is Label or PictureBox or Panel or GroupBox;

        private int HitTest(Point clientPoint)
        {
            if (_Resizable && WindowState == FormWindowState.Normal)
            {
                int grip = (int)(6 * WIN_Func.GetDpiScale());
                bool left = clientPoint.X < grip, right = clientPoint.X >= ClientSize.Width - grip;
                bool top = clientPoint.Y < grip, bottom = clientPoint.Y >= ClientSize.Height - grip;
                if (top && left) return WIN_API.HT_TOPLEFT;
                if (top && right) return WIN_API.HT_TOPRIGHT;
                if (bottom && left) return WIN_API.HT_BOTTOMLEFT;
                if (bottom && right) return WIN_API.HT_BOTTOMRIGHT;
                if (left) return WIN_API.HT_LEFT;
                if (right) return WIN_API.HT_RIGHT;
                if (top) return WIN_API.HT_TOP;
                if (bottom) return WIN_API.HT_BOTTOM;
            }
            if (clientPoint.Y >= 0 && clientPoint.Y < _CaptionHeight)
                return WIN_API.HT_CAPTION;
            return 0;
        }

        private void NC_MouseDown(object? sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            int hit = HitTest(PointToClient(Cursor.Position));
            if (hit == 0)
                return;
            WIN_API.ReleaseCapture();
            WIN_API.SendMessage(Handle, WIN_API.WM_NCLBUTTONDOWN, hit, 0);
        }

        private void NC_MouseMove(object? sender, MouseEventArgs e)
        {
            if (sender != this || !_Resizable || MouseButtons != MouseButtons.None)
                return;
            Cursor = HitTest(e.Location) switch
            {
                WIN_API.HT_LEFT or WIN_API.HT_RIGHT => Cursors.SizeWE,
                WIN_API.HT_TOP or WIN_API.HT_BOTTOM => Cursors.SizeNS,
                WIN_API.HT_TOPLEFT or WIN_API.HT_BOTTOMRIGHT => Cursors.SizeNWSE,
                WIN_API.HT_TOPRIGHT or WIN_API.HT_BOTTOMLEFT => Cursors.SizeNESW,
                _ => Cursors.Default,
            };
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            EW_FormAction action = keyData switch
            {
                Keys.Enter => EnterKeyAction,
                Keys.Escape => EscKeyAction,
                _ => EW_FormAction.None,
            };
            IButtonControl? target = keyData == Keys.Enter ? EnterKeyTargetButton : EscKeyTargetButton;
            switch (action)
            {
                case EW_FormAction.PerformClick when target != null:
                case EW_FormAction.AcceptDialog when target != null:
                    target.PerformClick();
                    return true;
                case EW_FormAction.AcceptDialog:
                    DialogResult = DialogResult.OK;
                    Close();
                    return true;
                case EW_FormAction.CloseDialog:
                case EW_FormAction.DialogClose_Return____CancelKey:
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
