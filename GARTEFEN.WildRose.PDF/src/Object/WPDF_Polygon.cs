/*
 * Draws a polygon object into a PDF page. Vertices are converted to points, then an optional solid
 * fill and an optional outline are drawn, then any text is laid out in the vertices' bounding box.
 */
using System.Linq;
using System.Drawing;
using PdfSharp.Drawing;

using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;

using GARTEFEN.WildRose.WEnum;

using GARTEFEN.WildRose.PDF.Utility;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Polygon : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            // At least three vertices are needed to enclose an area; shorter lists draw nothing.
            if (!obj.Visible || obj is not WDR_ObjPolygon polygon || polygon.Points.Count < 3)
                return;

            XPoint[] xpoints = [.. polygon.Points.Select(pt =>
                new XPoint(
                    WPDF_Helper.ToPoint(pt.X, polygon.Unit),
                    WPDF_Helper.ToPoint(pt.Y, polygon.Unit)
                )
            )];

            // Fill
            Color color_brush = polygon.Brush.Type == EW_BrushType.Solid ? polygon.Brush.ForeColor : Color.Transparent;
            if (color_brush.A > 0)
            {
                XSolidBrush brush = new(WPDF_Helper.ToColor(color_brush));
                // Alternate (even-odd) filling leaves areas covered twice by a self-crossing
                // outline unfilled.
                g.DrawPolygon(brush, xpoints, XFillMode.Alternate);
            }

            // Pen
            if (polygon.Pen.Color.A > 0)
            {
                XColor color_pen = WPDF_Helper.ToColor(polygon.Pen.Color);
                float width_pen = WPDF_Helper.ToPoint(polygon.Pen.Width, GraphicsUnit.World);
                XPen pen = new(color_pen, width_pen);

                // The outline is drawn as a closed shape back to the first vertex.
                g.DrawPolygon(pen, xpoints);
            }

            // Text
            if (polygon.Text != null && !string.IsNullOrEmpty(polygon.Text.FormattedText))
            {
                // Text is laid out in the axis-aligned box around all vertices, not in the
                // polygon's own shape. For example, vertices (0,0), (40,0) and (20,30) give a 40 ×
                // 30 box at the origin.
                double minX = xpoints.Min(p => p.X);
                double minY = xpoints.Min(p => p.Y);
                double maxX = xpoints.Max(p => p.X);
                double maxY = xpoints.Max(p => p.Y);

                XRect bounds = new(minX, minY, maxX - minX, maxY - minY);

                XFont font = WPDF_Helper.CreateXFont(polygon.Text.Font ?? WDR_Font.DefaultFont);
                // Without a style, the text is black.
                XSolidBrush textbrush = new(WPDF_Helper.ToColor(polygon.Text.Style?.Color ?? Color.Black));
                XStringFormat format = WPDF_Helper.ToStyle(
                    polygon.Text.Style?.HorizontalAlign,
                    polygon.Text.Style?.VerticalAlign
                );

                g.DrawString(polygon.Text.FormattedText, font, textbrush, bounds, format);
            }
        }
    }
}
