/*
 * Draws an ellipse object into a PDF page: an optional solid fill, then an optional outline, then
 * the object's text through WPDF_Text.
 */
using PdfSharp.Drawing;
using System.Drawing;

using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;

using GARTEFEN.WildRose.WEnum;

using GARTEFEN.WildRose.PDF.Utility;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Ellipse : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            if (!obj.Visible || obj is not WDR_ObjEllipse) return;

            WDR_ObjEllipse ellipse = (WDR_ObjEllipse)obj;

            XRect xrect = WPDF_Helper.ToRect(
                ellipse.X,
                ellipse.Y,
                ellipse.Width,
                ellipse.Height,
                ellipse.Unit
            );

            // Fill
            Color color_brush = ellipse.Brush.Type == EW_BrushType.Solid ? ellipse.Brush.ForeColor : Color.Transparent;
            // Only a solid brush fills; any other brush type counts as transparent and is skipped.
            // The fill is painted before the outline so the outline stays visible over it.
            if (color_brush.A > 0)
            {
                XSolidBrush brush = new(WPDF_Helper.ToColor(color_brush));

                g.DrawEllipse(brush, xrect);
            }

            // Pen
            if (ellipse.Pen.Color.A > 0)
            {
                XColor color_pen = WPDF_Helper.ToColor(ellipse.Pen.Color);
                float width_pen = WPDF_Helper.ToPoint(ellipse.Pen.Width, GraphicsUnit.World);
                XPen pen = new(color_pen, width_pen);

                g.DrawEllipse(pen, xrect);
            }

            // The ellipse itself is passed last, so anything WPDF_Text draws lies over the fill
            // and outline.
            WPDF_Text text = new();
            text.WritePDF(g, ellipse);
        }
    }
}
