/*
 * Builds a PDF file from a design. Each design page becomes a PDF page sized in points and drawn
 * through WPDF_Page, and the document is then saved to the given path. Any exception is caught and
 * returned as a failed result rather than thrown, after optionally deleting the target file.
 */
using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using System;
using System.IO;

namespace GARTEFEN.WildRose.PDF.Container
{
    public static class WPDF_Writer
    {
        /// <summary>
        /// Runs once before WritePDF is first used; the ??= keeps any resolver already installed
        /// elsewhere.
        /// </summary>
        static WPDF_Writer()
        {
            // PDFsharp finds fonts only through a resolver, which must be set before the first font.
            GlobalFontSettings.FontResolver ??= new WPDF_FontResolver();
        }

        public static WC_Result WritePDF(
            WDR_Design design,
            string savePdfPath,
            bool deleteOnFailure
            )
        {
            try
            {
                PdfDocument document = new PdfDocument();

                foreach (var item in design.Pages)
                {
                    PdfPage p = document.AddPage();
                    float width = WPDF_Helper.ToPoint(item.Width, item.Unit);
                    float height = WPDF_Helper.ToPoint(item.Height, item.Unit);

                    p.Width = XUnit.FromPoint(width);
                    p.Height = XUnit.FromPoint(height);

                    using XGraphics g = XGraphics.FromPdfPage(p);
                    WPDF_Page.WritePDF(g, item);
                }

                document.Save(savePdfPath);
                document.Close();

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // File.Exists cannot tell whether this call wrote the file, so a file that was
                // already at the path is removed too.
                if (deleteOnFailure && File.Exists(savePdfPath))
                {
                    File.Delete(savePdfPath);
                }

                return WC_Result.Fail(ex);
            }
        }
    }
}
