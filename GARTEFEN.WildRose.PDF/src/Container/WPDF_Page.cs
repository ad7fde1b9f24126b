/*
 * Draws one design page onto a PDFsharp graphics context. It converts the page size to points,
 * clips drawing to that area and fills the background when its alpha is above zero. It then hands
 * each object to the object factory in list order, so later objects paint over earlier ones.
 */
using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.PDF.Object;
using GARTEFEN.WildRose.PDF.Utility;
using PdfSharp.Drawing;

namespace GARTEFEN.WildRose.PDF.Container
{
    public static class WPDF_Page
    {
        public static void WritePDF(XGraphics g, WDR_Page page)
        {
            float width = WPDF_Helper.ToPoint(page.Width, page.Unit);
            float height = WPDF_Helper.ToPoint(page.Height, page.Unit);

            XRect pageRect = new XRect(0, 0, width, height);
            // Clipping stops objects that reach past the page size from drawing outside it.
            g.IntersectClip(pageRect);

            if (page.BackColor.A > 0)
            {
                XSolidBrush brush = new XSolidBrush(XColor.FromArgb(
                    page.BackColor.A,
                    page.BackColor.R,
                    page.BackColor.G,
                    page.BackColor.B
                    ));
                g.DrawRectangle(brush, 0, 0, width, height);
            }

            foreach (var item in page.Objects)
            {
                WPDF_ObjectFactory.WritePDF(g, item);
            }
        }
    }
}
