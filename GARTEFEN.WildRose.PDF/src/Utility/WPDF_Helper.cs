using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.WExtension;
using PdfSharp.Drawing;
using System.Drawing;

namespace GARTEFEN.WildRose.PDF.Utility
{
    internal static class WPDF_Helper
    {
        #region Measurements

        /// <summary>
        /// Converts a size value from one GraphicsUnit to the equivalent
        /// number of PDF points (1 point = 1/72 inch).
        /// </summary>
        /// <param name="value">The numeric value to convert.</param>
        /// <param name="unit">The GraphicsUnit the value is expressed in.</param>
        /// <returns>The value converted to PDF points.</returns>
        public static float ToPoint(float value, GraphicsUnit unit)
        {
            // Units not listed here (Display, Document, World) pass through unchanged as points.
            return unit switch
            {
                // 1 millimetre = 2.83465 points  (72 / 25.4)
                GraphicsUnit.Millimeter => value * 2.83465f,

                // 1 inch = 72 points (PDF native unit)
                GraphicsUnit.Inch => value * 72f,

                // 1 point = 1 point (GDI+/PDF native unit)
                GraphicsUnit.Point => value,

                // 1 pixel = 0.75 points at 96 DPI (72 / 96)
                GraphicsUnit.Pixel => value * 0.75f,

                // Fallback: assume already in points.
                _ => value,
            };
        }

        /// <summary>
        /// Converts an X/Y/Width/Height rectangle expressed in the given
        /// GraphicsUnit to an XRect expressed in PDF points, ready for
        /// direct use with PdfSharp XGraphics methods.
        /// </summary>
        /// <param name="x">Left edge of the rectangle.</param>
        /// <param name="y">Top edge of the rectangle.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        /// <param name="unit">The GraphicsUnit that (x, y, width, height) are expressed in.</param>
        /// <returns>An XRect whose coordinates are expressed in PDF points.</returns>
        public static XRect ToRect(float x, float y, float width, float height, GraphicsUnit unit)
        {
            float px = ToPoint(x, unit);
            float py = ToPoint(y, unit);
            float pw = ToPoint(width, unit);
            float ph = ToPoint(height, unit);

            // All four values go through the same unit, so a 10×20 mm box at (5,5) mm becomes
            // roughly (14.17,14.17,28.35,56.69) pt.
            return new XRect(px, py, pw, ph);
        }

        #endregion

        #region Color

        /// <summary>
        /// Converts a .NET Color (including its alpha channel) to an
        /// XColor suitable for use with PdfSharp XGraphics brushes and pens.
        /// </summary>
        /// <param name="color">The source .NET color.</param>
        /// <returns>An equivalent XColor.</returns>
        public static XColor ToColor(Color color)
        {
            // Alpha is kept, so a translucent GDI colour stays translucent in the PDF.
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        #endregion

        #region Text

        /// <summary>
        /// Creates a XStringFormat from the given alignment values.
        /// </summary>
        public static XStringFormat ToStyle(StringAlignment? hAlign, StringAlignment? vAlign)
        {
            return new XStringFormat
            {
                Alignment = hAlign.HasValue ? hAlign.Value.ToXStringAlignment() : XStringAlignment.Near,
                LineAlignment = vAlign.HasValue ? vAlign.Value.ToXLineAlignment() : XLineAlignment.Near
            };
        }

        /// <summary>
        /// Converts a .NET FontStyle to a PdfSharp XFontStyleEx enum.
        /// </summary>
        public static XFontStyleEx ToXFontStyle(this FontStyle style)
        {
            // Only exact flag values match; for example Bold|Underline is none of these cases and
            // falls to Regular.
            return style switch
            {
                FontStyle.Bold => XFontStyleEx.Bold,
                FontStyle.Italic => XFontStyleEx.Italic,
                FontStyle.Bold | FontStyle.Italic => XFontStyleEx.BoldItalic,
                FontStyle.Underline => XFontStyleEx.Underline,
                FontStyle.Strikeout => XFontStyleEx.Strikeout,
                _ => XFontStyleEx.Regular
            };
        }

        /// <summary>
        /// Converts a .NET StringAlignment to a PdfSharp XStringAlignment.
        /// </summary>
        public static XStringAlignment ToXStringAlignment(this StringAlignment align)
        {
            return align switch
            {
                StringAlignment.Near => XStringAlignment.Near,
                StringAlignment.Center => XStringAlignment.Center,
                StringAlignment.Far => XStringAlignment.Far,
                _ => XStringAlignment.Near
            };
        }

        /// <summary>
        /// Converts a .NET StringAlignment (vertical axis) to a PdfSharp XLineAlignment.
        /// </summary>
        public static XLineAlignment ToXLineAlignment(this StringAlignment align)
        {
            return align switch
            {
                StringAlignment.Near => XLineAlignment.Near,
                StringAlignment.Center => XLineAlignment.Center,
                StringAlignment.Far => XLineAlignment.Far,
                _ => XLineAlignment.Near
            };
        }

        /// <summary>
        /// Immediately creates an XFont from a WDR_Font,
        /// applying the draw-unit to point conversion at the size level.
        /// </summary>
        /// <param name="font">The WDR_Font source (size and style carried forward).</param>
        /// <returns>A PdfSharp XFont with the resolved size and style.</returns>
        public static XFont CreateXFont(WDR_Font font)
        {
            try
            {
                // The size is taken as already in points, so this conversion leaves it unchanged.
                float size = ToPoint(font.Size, GraphicsUnit.Point);

                // Construction can throw for an unresolvable family or invalid size; the catch
                // below then substitutes 10 pt Arial Regular.
                return new XFont(font.Name, size, font.Style.ToXFontStyle());
            }
            catch
            {
                // Size zero or invalid style degrades to Regular at 10pt.
                return new XFont("Arial", 10, XFontStyleEx.Regular);
            }
        }

        #endregion
    }
}
