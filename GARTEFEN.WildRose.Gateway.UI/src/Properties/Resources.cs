using System.Drawing.Drawing2D;

namespace GARTEFEN.WildRose.Gateway.UI.Properties
{
    /// <summary>
    /// The images the settings dialog and panels name. The product's art is not in the sources:
    /// these are plain placeholders drawn here, at the sizes the designers lay out.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color C_Face = Color.FromArgb(84, 84, 84);
        private static readonly Color C_Hover = Color.FromArgb(30, 144, 255);

        /// <summary>Bullet before a panel's section titles.</summary>
        internal static Bitmap sub_title => Fill(25, 25, Color.FromArgb(30, 144, 255), 6);

        /// <summary>Background of the selected or hovered menu button.</summary>
        internal static Bitmap bt_bg => Fill(120, 65, Color.FromArgb(220, 235, 250), 0);

        internal static Bitmap title_icon => Fill(42, 42, C_Hover, 8);

        internal static Bitmap BtnTopExit => Label(45, 45, "X", C_Face);
        internal static Bitmap BtnTopExit_On => Label(45, 45, "X", C_Hover);
        internal static Bitmap restore_bt => Label(158, 55, "RESTORE", C_Face);
        internal static Bitmap restore_on => Label(158, 55, "RESTORE", C_Hover);
        internal static Bitmap ok_bt => Label(136, 55, "OK", C_Face);
        internal static Bitmap ok_on => Label(136, 55, "OK", C_Hover);
        internal static Bitmap cancel_bt => Label(137, 55, "CANCEL", C_Face);
        internal static Bitmap cancel_on => Label(137, 55, "CANCEL", C_Hover);

        private static Bitmap Fill(int width, int height, Color color, int inset)
        {
            var bmp = new Bitmap(width, height);
            using var g = Graphics.FromImage(bmp);
            g.Clear(Color.Transparent);
            using var brush = new SolidBrush(color);
            g.FillRectangle(brush, inset, inset, width - 2 * inset, height - 2 * inset);
            return bmp;
        }

        /// <summary>A framed button face with its caption.</summary>
        private static Bitmap Label(int width, int height, string text, Color color)
        {
            var bmp = new Bitmap(width, height);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            using var pen = new Pen(color, 2);
            g.DrawRectangle(pen, 4, 4, width - 9, height - 9);
            using var font = new Font(FontFamily.GenericSansSerif, height / 4f, FontStyle.Bold);
            TextRenderer.DrawText(g, text, font, new Rectangle(0, 0, width, height), color,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            return bmp;
        }
    }
}
