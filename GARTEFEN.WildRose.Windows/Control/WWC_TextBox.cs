/*
 * Adds to a TextBox a grey hint, painted over the native control after each paint message while
 * the box is empty, and lets Enter and Escape carry out a chosen action. ProcessCmdKey maps the
 * key to EnterKeyAction or EscKeyAction; an action it carries out consumes the key, and any other
 * key goes on to the base handling. Text changes invalidate, so the hint is painted or covered
 * when the box becomes empty or stops being empty.
 */
using System.ComponentModel;

namespace GARTEFEN.WildRose.Windows.Control
{
    /// <summary>
    /// TextBox with a placeholder drawn while it is empty, and actions for the Enter and Esc keys.
    /// </summary>
    public class WWC_TextBox : TextBox
    {
        /// <summary>
        /// ClickButton only works with Enter and a target button; ClearText works with either key.
        /// </summary>
        public enum EW_TextBoxAction
        {
            None,
            /// <summary>Clicks EnterKeyTargetButton.</summary>
            ClickButton,
            /// <summary>Empties the text.</summary>
            ClearText,
        }

        private const int WM_PAINT = 0x000F;
        private string _PlaceholderText = string.Empty;

        /// <summary>
        /// Grey text shown while the box is empty (net48 TextBox has none of its own).
        /// </summary>
        [DefaultValue("")]
        public string PlaceholderText
        {
            get => _PlaceholderText;
            // Null is stored as empty, and an empty hint is never painted.
            set { _PlaceholderText = value ?? string.Empty; Invalidate(); }
        }

        [DefaultValue(EW_TextBoxAction.None)]
        public EW_TextBoxAction EnterKeyAction { get; set; }

        [DefaultValue(EW_TextBoxAction.None)]
        public EW_TextBoxAction EscKeyAction { get; set; }

        [DefaultValue(null)]
        public IButtonControl? EnterKeyTargetButton { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData holds the modifiers too, so Shift+Enter or Ctrl+Escape maps to None and is
            // left to the base.
            var action = keyData switch
            {
                Keys.Enter => EnterKeyAction,
                Keys.Escape => EscKeyAction,
                _ => EW_TextBoxAction.None,
            };
            switch (action)
            {
                // ClickButton set on Escape, or with no target button, matches no case here and
                // the key goes on to the base.
                case EW_TextBoxAction.ClickButton when keyData == Keys.Enter && EnterKeyTargetButton != null:
                    EnterKeyTargetButton.PerformClick();
                    return true;
                // Clearing raises TextChanged, which invalidates, so the hint comes back at once.
                case EW_TextBoxAction.ClearText:
                    Text = string.Empty;
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The placeholder appears or goes with the first/last character.
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // This runs after the native paint, so the hint is drawn on top of the empty box.
            if (m.Msg == WM_PAINT && TextLength == 0 && _PlaceholderText.Length > 0)
            {
                // The native TextBox paints itself without OnPaint, so the hint is drawn through a
                // Graphics of its own, disposed at the end of this block.
                using var g = CreateGraphics();
                // The hint follows TextAlign: Center and Right map to their flags, and everything
                // else draws from the left.
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextAlign switch
                {
                    HorizontalAlignment.Center => TextFormatFlags.HorizontalCenter,
                    HorizontalAlignment.Right => TextFormatFlags.Right,
                    _ => TextFormatFlags.Left,
                };
                var rect = ClientRectangle;
                // The 2-pixel inset on each side keeps the hint off the left and right edges.
                rect.Inflate(-2, 0);
                TextRenderer.DrawText(g, _PlaceholderText, Font, rect, SystemColors.GrayText, flags);
            }
        }
    }
}
