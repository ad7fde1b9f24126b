// Stand-in for MigraDoc.Rendering.PdfDocumentRenderer (MigraDoc is not served under a usable
// licence): renders each section of the stand-in document as one PDF page with PDFsharp, its
// paragraphs' images placed top-down inside the margins.
using MigraDoc.DocumentObjectModel;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace MigraDoc.Rendering
{
    public class PdfDocumentRenderer
    {
        public Document? Document { get; set; }

        public PdfDocument PdfDocument { get; private set; } = new();

        public void RenderDocument()
        {
            if (Document == null)
                throw new InvalidOperationException("No document to render.");

            foreach (Section section in Document.Sections)
            {
                PageSetup setup = section.PageSetup;
                PdfPage page = PdfDocument.AddPage();
                page.Width = XUnit.FromPoint(setup.PageWidth.Point);
                page.Height = XUnit.FromPoint(setup.PageHeight.Point);

                using XGraphics gfx = XGraphics.FromPdfPage(page);
                double left = setup.LeftMargin.Point;
                double available = setup.PageWidth.Point - left - setup.RightMargin.Point;
                double y = setup.TopMargin.Point;

                foreach (Paragraph paragraph in section.Paragraphs)
                {
                    y += paragraph.Format.SpaceBefore.Point;
                    foreach (var image in paragraph.Images)
                    {
                        using XImage ximg = XImage.FromFile(image.Name);
                        image.GetSize(ximg.PointWidth, ximg.PointHeight, out double w, out double h);
                        // Centred: the only alignment callers use.
                        gfx.DrawImage(ximg, left + (available - w) / 2, y, w, h);
                        y += h;
                    }
                    y += paragraph.Format.SpaceAfter.Point;
                }
            }
        }
    }
}
