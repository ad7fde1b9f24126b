using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.Rendering;
using System.Drawing;
using System.Drawing.Imaging;

namespace GARTEFEN.WildRose.PDF.Utility
{
    /// <summary>
    /// Static helpers for PDF rendering & raster conversion
    ///   - Image-to-PDF composition via MigraDoc
    ///   - PDF raster rendition and text extraction via PDFium
    ///
    /// All public methods are always synchronous (no await-chains, no continuations).
    /// Exceptions are thrown, not swallowed -- callers use TryXxx() wrappers for Fail-Fast.
    /// </summary>
    public static class WPDF_Renderer
    {
        #region Image Rendition

        /// <summary>
        /// Returns a WC_Result indicating success or failure.
        /// Never throws.
        /// </summary>
        public static WC_Result TryImagesToPdf(List<string> imagePaths, string outputPdfPath,
            bool autoRotateByImage = true, PageFormat pageFormat = PageFormat.A4, double marginMm = 0)
        {
            // Every exception from ImagesToPdf, including argument checks, becomes a failed
            // result.
            try
            {
                ImagesToPdf(imagePaths, outputPdfPath, autoRotateByImage, pageFormat, marginMm);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Aggregates a list of image files into a single PDF (MigraDoc pipeline).
        /// Each image occupies one full page; orientation follows the pageFormat flow.
        /// </summary>
        /// <param name="imagePaths">Ordered list of image file paths to include.</param>
        /// <param name="outputPdfPath">Destination PDF path (existing file will be overwritten).</param>
        /// <param name="autoRotateByImage">If true, flip page to LandscapeMode when image is wider than tall.</param>
        /// <param name="pageFormat">Page size. Default A4.</param>
        /// <param name="marginMm">Uniform margin in millimetres applied to all four edges. Default 0.</param>
        public static void ImagesToPdf(List<string> imagePaths, string outputPdfPath, 
            bool autoRotateByImage = true, PageFormat pageFormat = PageFormat.A4, double marginMm = 0)
        {
            ArgumentNullException.ThrowIfNull(imagePaths, nameof(imagePaths));

            // Missing paths are silently skipped; only an all-missing list is an error.
            var validImages = imagePaths.Where(File.Exists).ToList();

            if (validImages.Count == 0)
                throw new ArgumentException("No valid image files.", nameof(imagePaths));

            var doc = new Document();

            foreach (var imagePath in validImages)
            {
                // get source image dimensions, default to Portrait.
                int natWidth, natHeight;
                // The Bitmap is opened only to read the pixel size, and it is disposed before
                // MigraDoc loads the same file.
                using (System.Drawing.Bitmap tmp = new(imagePath))
                {
                    natWidth = tmp.Width;
                    natHeight = tmp.Height;
                }

                // Compute effective page size for this slide: swap W/H for landscape
                PageSetup.GetPageSize(pageFormat, out var baseWidth, out var baseHeight);

                var section = doc.AddSection();
                section.PageSetup.PageFormat = pageFormat;
                section.PageSetup.PageWidth = baseWidth;
                section.PageSetup.PageHeight = baseHeight;
                section.PageSetup.Orientation = Orientation.Portrait;

                // Strictly wider than tall; square images stay portrait.
                if (autoRotateByImage && natWidth > natHeight)
                {
                    section.PageSetup.Orientation = Orientation.Landscape;
                    // Width and height are swapped by hand alongside Orientation, so the available
                    // area below is measured on the landscape page.
                    section.PageSetup.PageWidth = baseHeight;
                    section.PageSetup.PageHeight = baseWidth;
                }

                // Per-slide margin
                Unit slideMargin = Unit.FromMillimeter(marginMm);
                section.PageSetup.LeftMargin = slideMargin;
                section.PageSetup.RightMargin = slideMargin;
                section.PageSetup.TopMargin = slideMargin;
                section.PageSetup.BottomMargin = slideMargin;

                var availableWidth = section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
                var availableHeight = section.PageSetup.PageHeight - section.PageSetup.TopMargin - section.PageSetup.BottomMargin;

                var paragraph = section.AddParagraph();
                paragraph.Format.SpaceBefore = Unit.FromPoint(0);
                paragraph.Format.SpaceAfter = Unit.FromPoint(0);
                paragraph.Format.Alignment = ParagraphAlignment.Center;

                MigraDoc.DocumentObjectModel.Shapes.Image img = paragraph.AddImage(imagePath);
                img.LockAspectRatio = true;

                // Scale relative to available space usning the aspect ratio
                var imageRatio = (double)natWidth / natHeight;
                // A margin of half the page or more makes the available width or height zero or
                // negative, and this ratio becomes infinite or NaN.
                var slideRatio = availableWidth.Point / availableHeight.Point;

                // Only one side is set, and LockAspectRatio scales the other. Wide images fill the
                // width and tall ones the height: a 2:1 image on a 1.41:1 landscape A4 fills the
                // width.
                if (imageRatio >= slideRatio)
                    img.Width = availableWidth;
                else
                    img.Height = availableHeight;
            }

            var renderer = new PdfDocumentRenderer { Document = doc };
            renderer.RenderDocument();
            // Pages are rendered only after all sections are built, so the output file is written
            // once at the end.
            renderer.PdfDocument.Save(outputPdfPath);
        }

        #endregion

        #region PDF -> Image(PDFium)

        /// <summary>
        /// Returns a WC_Result indicating success or failure.
        /// Never throws.
        /// </summary>
        public static WC_Result TryPdfToImages(string pdfPath, string outputDir, string outputName,
            out List<string> imgFiles, int dpi = 150, string? pdfPassword = null, 
            EW_ImageFormat format = EW_ImageFormat.Png, int jpegQuality = 90)
        {
            try
            {
                PdfToImages(pdfPath, outputDir, outputName,
                out imgFiles, dpi, pdfPassword, format, jpegQuality);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // The out list is reset, so a failure never hands back a partly filled list.
                imgFiles = [];
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Renders every page of a PDF file to an image file.
        /// 
        /// Rasterizes each PDF page using the native PDFium library.
        /// Throws <see cref="DllNotFoundException"/> if the native PDFium binary is not available.
        /// </summary>
        /// <param name="pdfPath">Input PDF file path.</param>
        /// <param name="outputDir">
        /// Directory where per-page image files are written.
        /// Individual files are named <c>{outputName}_page{n}.{ext}</c> (1-based).
        /// </param>
        /// <param name="imgFiles">Paths of all rendered image files, in page order.</param>
        /// <param name="dpi">Render resolution. 72 = pt (1:1), A4 ~595x842px; 150 = standard A4; 300 = print quality.</param>
        /// <param name="pdfPassword">Password for encrypted PDFs, or null for none.</param>
        /// <param name="outputName">
        /// Base name used for output image files.
        /// </param>
        /// <param name="format">Output image format.</param>
        /// <param name="jpegQuality">JPEG compression quality (1-100). Ignored for PNG/BMP.</param>
        /// <exception cref="DllNotFoundException">PDFium native library missing.</exception>
        /// <exception cref="Exception">PDF open failure.</exception>
        public static void PdfToImages(string pdfPath, string outputDir, string outputName,
            out List<string> imgFiles, int dpi = 150, string? pdfPassword = null,
            EW_ImageFormat format = EW_ImageFormat.Png, int jpegQuality = 90)
        {
            // Assigned before any call that can throw, as an out parameter must be.
            imgFiles = [];

            // Ensure output directory exists.
            Directory.CreateDirectory(outputDir);

            // ── PDFium native call ──────────────────────────────────
            WPDF_PDFiumNative.FPDF_InitLibrary();

            // PDFium takes an empty string where no password is given.
            IntPtr doc = WPDF_PDFiumNative.FPDF_LoadDocument(pdfPath, pdfPassword ?? string.Empty);
            if (doc == IntPtr.Zero)
                throw new Exception($"Failed to open PDF: {pdfPath}");

            int pageCount = WPDF_PDFiumNative.FPDF_GetPageCount(doc);

            for (int i = 0; i < pageCount; i++)
            {
                IntPtr page = WPDF_PDFiumNative.FPDF_LoadPage(doc, i);

                // Page dimensions in points (pt).
                double widthPt = WPDF_PDFiumNative.FPDF_GetPageWidth(page);
                double heightPt = WPDF_PDFiumNative.FPDF_GetPageHeight(page);

                // Pixels = points × dpi / 72, truncated: 595 pt at 150 dpi gives 1239 px.
                int widthPx = (int)(widthPt * dpi / 72.0);
                int heightPx = (int)(heightPt * dpi / 72.0);

                // Create bitmap via PDFium.
                IntPtr bitmap = WPDF_PDFiumNative.FPDFBitmap_Create(widthPx, heightPx, 1);
                // A new bitmap is transparent black; the page is drawn on white paper.
                WPDF_PDFiumNative.FPDFBitmap_FillRect(bitmap, 0, 0, widthPx, heightPx, 0xFFFFFFFF);
                WPDF_PDFiumNative.FPDF_RenderPageBitmap(bitmap, page, 0, 0, widthPx, heightPx, 0, 0);

                // Pixel data: Pdfium BGRA format -> convert to Bitmap.
                IntPtr buffer = WPDF_PDFiumNative.FPDFBitmap_GetBuffer(bitmap);
                int stride = WPDF_PDFiumNative.FPDFBitmap_GetStride(bitmap);

                // The Bitmap wraps PDFium's buffer without copying, so it must be saved and
                // disposed before FPDFBitmap_Destroy frees that memory.
                using (var bmp = new Bitmap(widthPx, heightPx, stride, PixelFormat.Format32bppArgb, buffer))
                {
                    string imgFile = Path.Combine(outputDir,
                        $"{outputName}_page{i + 1}.{format.ToExtension()}");

                    // Encode according to requested output format.
                    SaveBitmap(bmp, imgFile, format, jpegQuality);

                    imgFiles.Add(imgFile);
                }

                WPDF_PDFiumNative.FPDFBitmap_Destroy(bitmap);
                WPDF_PDFiumNative.FPDF_ClosePage(page);
            }

            // The library is set up and torn down on every call.
            WPDF_PDFiumNative.FPDF_CloseDocument(doc);
            WPDF_PDFiumNative.FPDF_DestroyLibrary();
        }

        #endregion

        #region PDF -> Text & Image(PDFium)

        /// <summary>
        /// Renders PDF pages to both text and image files in a single pass.
        /// </summary>
        /// <param name="pdfPath">Input PDF file path.</param>
        /// <param name="outText">Dictionary of page indices to extracted text content.</param>
        /// <param name="outputDir">Directory where per-page image files are written.</param>
        /// <param name="outputName">Base name for output image files.</param>
        /// <param name="outFiles">Paths of all rendered image files, in page order.</param>
        /// <param name="dpi">Render resolution in dots per inch.</param>
        /// <param name="pdfPassword">Password for encrypted PDFs, or null for none.</param>
        /// <param name="format">Output image format.</param>
        /// <param name="jpegQuality">JPEG compression quality (1-100).</param>
        /// <exception cref="DllNotFoundException">PDFium native library missing.</exception>
        /// <exception cref="Exception">PDF open failure.</exception>
        public static void PdfToTextAndImages(string pdfPath, out Dictionary<int, string> outText,
            string outputDir, string outputName, out List<string> outFiles,
            int dpi = 150, string? pdfPassword = null,
            EW_ImageFormat format = EW_ImageFormat.Png, int jpegQuality = 90)
        {
            outFiles = [];
            outText = [];

            // Ensure output directory exists.
            Directory.CreateDirectory(outputDir);

            WPDF_PDFiumNative.FPDF_InitLibrary();

            // Load document with password (null/empty = no password).
            IntPtr doc = WPDF_PDFiumNative.FPDF_LoadDocument(pdfPath, pdfPassword ?? string.Empty);
            if (doc == IntPtr.Zero)
                throw new Exception($"Failed to open PDF: {pdfPath}");

            int pageCount = WPDF_PDFiumNative.FPDF_GetPageCount(doc);

            for (int i = 0; i < pageCount; i++)
            {
                IntPtr page = WPDF_PDFiumNative.FPDF_LoadPage(doc, i);

                // Text extraction: done before FPDF_RenderPageBitmap.
                IntPtr textPage = WPDF_PDFiumNative.FPDFText_LoadPage(page);
                int charCount = WPDF_PDFiumNative.FPDFText_CountChars(textPage);

                // Pages without text get no dictionary entry, so the keys can skip page indices.
                if (charCount > 0)
                {
                    // One extra slot holds the terminator that GetText writes after the
                    // characters.
                    ushort[] buf = new ushort[charCount + 1];
                    WPDF_PDFiumNative.FPDFText_GetText(textPage, 0, charCount, buf);

                    // Strip trailing null terminator before converting to string.
                    byte[] raw = new byte[charCount * 2];
                    Buffer.BlockCopy(buf, 0, raw, 0, raw.Length);

                    outText[i] = System.Text.Encoding.Unicode.GetString(raw);
                }

                WPDF_PDFiumNative.FPDFText_ClosePage(textPage);

                // Image rendering.
                double widthPt = WPDF_PDFiumNative.FPDF_GetPageWidth(page);
                double heightPt = WPDF_PDFiumNative.FPDF_GetPageHeight(page);

                int widthPx = (int)(widthPt * dpi / 72.0);
                int heightPx = (int)(heightPt * dpi / 72.0);

                IntPtr bitmap = WPDF_PDFiumNative.FPDFBitmap_Create(widthPx, heightPx, 1);
                // A new bitmap is transparent black; the page is drawn on white paper.
                WPDF_PDFiumNative.FPDFBitmap_FillRect(bitmap, 0, 0, widthPx, heightPx, 0xFFFFFFFF);
                WPDF_PDFiumNative.FPDF_RenderPageBitmap(bitmap, page, 0, 0, widthPx, heightPx, 0, 0);

                IntPtr buffer = WPDF_PDFiumNative.FPDFBitmap_GetBuffer(bitmap);
                int stride = WPDF_PDFiumNative.FPDFBitmap_GetStride(bitmap);

                using (var bmp = new Bitmap(widthPx, heightPx, stride, PixelFormat.Format32bppArgb, buffer))
                {
                    string imgFile = Path.Combine(outputDir,
                        $"{outputName}_page{i + 1}.{format.ToExtension()}");

                    SaveBitmap(bmp, imgFile, format, jpegQuality);
                    outFiles.Add(imgFile);
                }

                WPDF_PDFiumNative.FPDFBitmap_Destroy(bitmap);
                WPDF_PDFiumNative.FPDF_ClosePage(page);
            }

            WPDF_PDFiumNative.FPDF_CloseDocument(doc);
            WPDF_PDFiumNative.FPDF_DestroyLibrary();
        }

        /// <summary>
        /// Extracts text content from PDF pages via PDFium text extraction API.
        /// </summary>
        /// <param name="pdfPath">Input PDF file path.</param>
        /// <param name="outText">Extracted text per zero-based page index.</param>
        /// <param name="startPage">First page (zero-based) to extract. Default 0.</param>
        /// <param name="endPage">Last page (zero-based) to extract. -1 = all pages. Default -1.</param>
        /// <param name="pdfPassword">Password for encrypted PDFs, or null for none.</param>
        /// <exception cref="DllNotFoundException">PDFium native library missing.</exception>
        /// <exception cref="Exception">PDF open failure.</exception>
        public static void PdfToText(string pdfPath, out Dictionary<int, string> outText,
            int startPage = 0, int endPage = -1, string? pdfPassword = null)
        {
            outText = [];

            // ── PDFium native call ──────────────────────────────────
            WPDF_PDFiumNative.FPDF_InitLibrary();

            IntPtr doc = WPDF_PDFiumNative.FPDF_LoadDocument(pdfPath, pdfPassword ?? string.Empty);
            if (doc == IntPtr.Zero)
                throw new Exception($"Failed to open PDF: {pdfPath}");

            int pageCount = WPDF_PDFiumNative.FPDF_GetPageCount(doc);
            // -1 means through the last page. Start and end are not checked against the page
            // count.
            if (endPage < 0) endPage = pageCount - 1;

            for (int i = startPage; i <= endPage; i++)
            {
                IntPtr page = WPDF_PDFiumNative.FPDF_LoadPage(doc, i);

                IntPtr textPage = WPDF_PDFiumNative.FPDFText_LoadPage(page);
                int charCount = WPDF_PDFiumNative.FPDFText_CountChars(textPage);

                if (charCount > 0)
                {
                    ushort[] buf = new ushort[charCount + 1];
                    WPDF_PDFiumNative.FPDFText_GetText(textPage, 0, charCount, buf);

                    // Strip trailing null terminator before converting to string.
                    byte[] raw = new byte[charCount * 2];
                    Buffer.BlockCopy(buf, 0, raw, 0, raw.Length);

                    outText[i] = System.Text.Encoding.Unicode.GetString(raw);
                }

                WPDF_PDFiumNative.FPDFText_ClosePage(textPage);
                WPDF_PDFiumNative.FPDF_ClosePage(page);
            }

            WPDF_PDFiumNative.FPDF_CloseDocument(doc);
            WPDF_PDFiumNative.FPDF_DestroyLibrary();
        }

        /// <summary>
        /// Returns a WC_Result indicating success or failure.
        /// Never throws.
        /// </summary>
        public static WC_Result TryPdfToText(string pdfPath, out Dictionary<int, string> outText,
            int startPage = 0, int endPage = -1, string? pdfPassword = null)
        {
            try
            {
                PdfToText(pdfPath, out outText, startPage, endPage, pdfPassword);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                outText = [];
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Saves a bitmap to disk using the specified image format and JPEG quality.
        /// On-site encoding based on the chosen <see cref="EW_ImageFormat"/>.
        /// </summary>
        private static void SaveBitmap(Bitmap bmp, string path, EW_ImageFormat fmt, int quality)
        {
            // Formats not listed here fall through without writing a file, though the caller still
            // records the path.
            switch (fmt)
            {
                case EW_ImageFormat.Png:
                    bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    break;

                case EW_ImageFormat.Bmp:
                    bmp.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;

                case EW_ImageFormat.Jpg:
                    // The JPEG codec is found by format GUID; ImageFormat.Jpeg.Guid identifies it
                    // in the codec list.
                    var jpegEncoder = Array.Find(ImageCodecInfo.GetImageEncoders(),
                        c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);

                    using (var encParams = new EncoderParameters(1))
                    {
                        encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 
                            (long)Math.Clamp(quality, 1, 100));
                        bmp.Save(path, jpegEncoder!, encParams);
                    }

                    break;
            }
        }
        #endregion
    }
}
