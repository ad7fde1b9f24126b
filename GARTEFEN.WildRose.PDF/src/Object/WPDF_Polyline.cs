/*
 * Draws an open polyline into a PDF page, joining the converted points in order, with no fill.
 */
using System.Linq;
using System.Drawing;
using PdfSharp.Drawing;

using GARTEFEN.WildRose.Drawing.Object;

using GARTEFEN.WildRose.PDF.Utility;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Polyline : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            // Nothing is drawn for a hidden object, fewer than two points or an invisible pen.
            if (!obj.Visible || obj is not WDR_ObjPolyline polyline || polyline.Points.Count < 2 || polyline.Pen.Color.A == 0)
                return;

            XColor color_pen = WPDF_Helper.ToColor(polyline.Pen.Color);
            // Width is converted from GraphicsUnit.World, while the points use the object's own
            // unit.
            float width_pen = WPDF_Helper.ToPoint(polyline.Pen.Width, GraphicsUnit.World);
            XPen pen = new(color_pen, width_pen);

            XPoint[] xpoints = [.. polyline.Points.Select(pt =>
                new XPoint(
                    WPDF_Helper.ToPoint(pt.X, polyline.Unit),
                    WPDF_Helper.ToPoint(pt.Y, polyline.Unit)
                )
            )];

            // DrawLines does not join the last point back to the first, unlike a polygon outline.
            g.DrawLines(pen, xpoints);
        }
    }
}
