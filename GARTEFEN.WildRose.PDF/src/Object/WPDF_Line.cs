/*
 * Draws a single straight line into a PDF page, converting both endpoints from the object's unit
 * to points.
 */
using PdfSharp.Drawing;
using System.Drawing;

using GARTEFEN.WildRose.Drawing.Object;

using GARTEFEN.WildRose.PDF.Utility;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Line : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            if (!obj.Visible || obj is not WDR_ObjLine) return;

            WDR_ObjLine line = (WDR_ObjLine)obj;

            // A fully transparent pen leaves nothing to draw, so the method returns before any
            // conversion.
            if (line.Pen.Color.A == 0) return;

            float x1 = WPDF_Helper.ToPoint(line.X1, line.Unit);
            float y1 = WPDF_Helper.ToPoint(line.Y1, line.Unit);
            float x2 = WPDF_Helper.ToPoint(line.X2, line.Unit);
            float y2 = WPDF_Helper.ToPoint(line.Y2, line.Unit);

            XColor color_pen = WPDF_Helper.ToColor(line.Pen.Color);
            // Pen width is converted from GraphicsUnit.World, not from the line's own unit.
            float width_pen = WPDF_Helper.ToPoint(line.Pen.Width, GraphicsUnit.World);
            XPen pen = new(color_pen, width_pen);

            g.DrawLine(pen, x1, y1, x2, y2);
        }
    }
}
