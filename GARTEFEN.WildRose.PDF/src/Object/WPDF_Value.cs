/*
 * Draws a value object as three boxes side by side on one row: label, value, then unit. All three
 * share the object's y, height and font, while each takes its colour and alignment from its own
 * text style. A part is drawn only when its text object exists and its formatted text is
 * non-empty. Its width is reserved even when it is not drawn, so an empty label still pushes the
 * value to the right.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using PdfSharp.Drawing;
using System;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Value : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            if (!obj.Visible || obj is not WDR_ObjValue value)
            {
                return;
            }

            float x = WPDF_Helper.ToPoint(value.X, value.Unit);
            float y = WPDF_Helper.ToPoint(value.Y, value.Unit);
            float h = WPDF_Helper.ToPoint(value.Height, value.Unit);
            float lw = WPDF_Helper.ToPoint(value.LabelWidth, value.Unit);
            float vw = WPDF_Helper.ToPoint(value.ValueWidth, value.Unit);
            float uw = WPDF_Helper.ToPoint(value.UnitWidth, value.Unit);

            // Each box starts where the previous one ends; for example, x 10 with a 30 pt label
            // and a 50 pt value puts the value box at 40 and the unit box at 90.
            XRect lRect = new XRect(x, y, lw, h);
            x += lw;
            XRect vRect = new XRect(x, y, vw, h);
            x += vw;
            XRect uRect = new XRect(x, y, uw, h);

            // One font, from the object or the default, is used for all three parts.
            XFont font = WPDF_Helper.CreateXFont(value.Font ?? WDR_Font.DefaultFont);

            if (value.LabelText != null && !string.IsNullOrEmpty(value.LabelText.FormattedText))
            {
                XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(value.LabelText.Style?.Color ?? System.Drawing.Color.Black));
                XStringFormat format = WPDF_Helper.ToStyle(value.LabelText.Style?.HorizontalAlign, value.LabelText.Style?.VerticalAlign);
                g.DrawString(value.LabelText.FormattedText, font, brush, lRect, format);
            }

            if (value.ValueText != null && !string.IsNullOrEmpty(value.ValueText.FormattedText))
            {
                XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(value.ValueText.Style?.Color ?? System.Drawing.Color.Black));
                XStringFormat format = WPDF_Helper.ToStyle(value.ValueText.Style?.HorizontalAlign, value.ValueText.Style?.VerticalAlign);
                g.DrawString(value.ValueText.FormattedText, font, brush, vRect, format);
            }

            if (value.UnitText != null && !string.IsNullOrEmpty(value.UnitText.FormattedText))
            {
                XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(value.UnitText.Style?.Color ?? System.Drawing.Color.Black));
                XStringFormat format = WPDF_Helper.ToStyle(value.UnitText.Style?.HorizontalAlign, value.UnitText.Style?.VerticalAlign);
                g.DrawString(value.UnitText.FormattedText, font, brush, uRect, format);
            }
        }
    }
}
