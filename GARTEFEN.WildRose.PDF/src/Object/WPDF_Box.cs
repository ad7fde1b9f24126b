using GARTEFEN.WildRose.Drawing.Object;
using PdfSharp.Drawing;
using System.Drawing;

namespace GARTEFEN.WildRose.PDF.Object
{
    /// <summary>
    /// Renders a box object to PDF: solid fill, border, then its text.
    /// </summary>
    public class WPDF_Box : IWPDF_Object
    {
        /// <summary>
        /// Draws fill first, then border, then text, so the text sits on top of both.
        /// </summary>
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            // Invisible objects and objects that are not boxes are ignored.
            if (!obj.Visible || obj is not WDR_ObjBox box) return;

            // Area & Brush
            XRect r = Utility.WPDF_Helper.ToRect(box.X, box.Y, box.Width, box.Height, obj.Unit);
            // Only solid brushes are filled; any other brush type counts as transparent.
            Color bfColor = box.Brush.Type == WEnum.EW_BrushType.Solid ? box.Brush.ForeColor : Color.Transparent;

            if (bfColor.A > 0)
            {
                XSolidBrush sb = new (Utility.WPDF_Helper.ToColor(bfColor));
                g.DrawRectangle(sb, r);
            }

            // border
            if (box.Pen.Color.A > 0)
            {
                var pColor = Utility.WPDF_Helper.ToColor(box.Pen.Color);
                // The pen width is taken as pixels, so a 2 px pen gives a 1.5 pt line whatever the
                // box unit.
                var pWidth = Utility.WPDF_Helper.ToPoint(box.Pen.Width, GraphicsUnit.Pixel);
                var xPen = new XPen(pColor, pWidth);

                g.DrawRectangle(xPen, r);
            }

            // Text inside the box is rendered by the text writer
            WPDF_Text tw = new ();
            // The box itself is handed to the text writer, so its text is laid out inside the same
            // rectangle.
            tw.WritePDF(g, box);
        }
    }
}
