/*
 * Draws a text object inside its box, optionally rotated about the box centre. Hidden objects,
 * other object types and empty text are skipped. The font falls back to the default and the colour
 * to black.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using PdfSharp.Drawing;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Text : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            if (!obj.Visible || obj is not WDR_ObjText text)
            {
                return;
            }

            if (string.IsNullOrEmpty(text.Text.FormattedText))
            {
                return;
            }

            float x = WPDF_Helper.ToPoint(text.X, text.Unit);
            float y = WPDF_Helper.ToPoint(text.Y, text.Unit);
            float w = WPDF_Helper.ToPoint(text.Width, text.Unit);
            float h = WPDF_Helper.ToPoint(text.Height, text.Unit);

            // The origin is moved to the box centre, rotated, and moved back, so the text turns
            // about its own centre. For example, a box at (100, 50) that is 40 by 20 pt turns
            // about (120, 60). Save comes first so that the Restore below undoes only this
            // transform.
            if (text.Rotation != 0f)
            {
                double centerX = x + (w / 2f);
                double centerY = y + (h / 2f);

                g.Save();
                g.TranslateTransform(centerX, centerY);
                g.RotateTransform(text.Rotation);
                g.TranslateTransform(-centerX, -centerY);
            }

            XRect rect = WPDF_Helper.ToRect(text.X, text.Y, text.Width, text.Height, text.Unit);
            XFont font = WPDF_Helper.CreateXFont(text.Text.Font ?? WDR_Font.DefaultFont);
            XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(text.Text.Style?.Color ?? System.Drawing.Color.Black));
            XStringFormat format = WPDF_Helper.ToStyle(text.Text.Style?.HorizontalAlign, text.Text.Style?.VerticalAlign);
            g.DrawString(text.Text.FormattedText, font, brush, rect, format);

            if (text.Rotation != 0f)
            {
                g.Restore();
            }
        }
    }
}
