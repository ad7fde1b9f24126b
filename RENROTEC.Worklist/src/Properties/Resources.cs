/*
 * Supplies every image the forms use as a Bitmap drawn on demand. Each property getter calls Blank
 * with a tile size and a text mark, so every read builds a separate bitmap that the caller then
 * owns, and nothing is cached or shared between calls. Names ending in _On pass the hover flag and
 * get a light steel blue fill, as MenuButtonBack does too. Names ending in _Off pass the disabled
 * flag and get a silver outline and mark. The remaining tiles are Gainsboro with a grey outline
 * and a black mark.
 */
namespace RENROTEC.Worklist.Properties
{
    /// <summary>
    /// The images the designers and code name. The original art is not part of the sources, so
    /// each one is a blank placeholder drawn here: a plain tile with a short mark, so that the
    /// buttons stay visible and tell apart. Each call returns a new image, as a generated
    /// resource class does.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap BtnCancel => Blank(75, 30, "Cancel");
        internal static Bitmap BtnCancel_On => Blank(75, 30, "Cancel", true);
        internal static Bitmap BtnEnd => Blank(34, 30, ">|");
        internal static Bitmap BtnEnd_Off => Blank(34, 30, ">|", false, true);
        internal static Bitmap BtnFit => Blank(34, 30, "[ ]");
        internal static Bitmap BtnHome => Blank(34, 30, "|<");
        internal static Bitmap BtnHome_Off => Blank(34, 30, "|<", false, true);
        internal static Bitmap BtnNext => Blank(34, 30, ">");
        internal static Bitmap BtnNext_Off => Blank(34, 30, ">", false, true);
        internal static Bitmap BtnOk => Blank(75, 30, "OK");
        internal static Bitmap BtnOk_On => Blank(75, 30, "OK", true);
        internal static Bitmap BtnOrigianl => Blank(34, 30, "1:1");
        internal static Bitmap BtnPrev => Blank(34, 30, "<");
        internal static Bitmap BtnPrev_Off => Blank(34, 30, "<", false, true);
        internal static Bitmap BtnRLeft => Blank(34, 30, "<R");
        internal static Bitmap BtnRRight => Blank(34, 30, "R>");
        internal static Bitmap BtnTopExit => Blank(30, 30, "X");
        internal static Bitmap BtnTopExit_On => Blank(30, 30, "X", true);
        internal static Bitmap BtnTopMax => Blank(30, 30, "[]");
        internal static Bitmap BtnTopMin => Blank(30, 30, "_");
        internal static Bitmap BtnZoomIn => Blank(34, 30, "+");
        internal static Bitmap BtnZoomOut => Blank(34, 30, "-");
        internal static Bitmap ImgTitle => Blank(232, 39, "RENROTEC Worklist");
        internal static Bitmap MenuButtonBack => Blank(150, 80, string.Empty, true);
        internal static Bitmap PngSetting => Blank(30, 30, "S");
        internal static Bitmap SubTitle => Blank(16, 16, string.Empty);

        /// <summary>
        /// Builds the tile in one pass: it clears to the fill colour, draws the outline, then draws
        /// the mark centred both ways over the whole tile. The pen, font, brush and format are
        /// disposed here, while the bitmap is returned undisposed. An empty mark, as for
        /// MenuButtonBack and SubTitle, leaves just the filled and outlined tile.
        /// </summary>
        private static Bitmap Blank(int width, int height, string mark, bool hover = false, bool disabled = false)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(hover ? Color.LightSteelBlue : Color.Gainsboro);
                using var pen = new Pen(disabled ? Color.Silver : Color.Gray);
                // The rectangle ends at width - 1 and height - 1 because DrawRectangle covers one
                // pixel more than its size; for a 34 by 30 tile the outline runs from (0,0) to
                // (33,29), the last pixels inside the bitmap.
                g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                using var font = new Font(FontFamily.GenericSansSerif, 9f);
                using var brush = new SolidBrush(disabled ? Color.Silver : Color.Black);
                using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(mark, font, brush, new RectangleF(0, 0, width, height), format);
            }
            return bitmap;
        }
    }
}
