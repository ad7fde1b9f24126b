/*
 * Handles PDF bundles on top of the image parser. ParseSource lets the base build the document,
 * then, if the text parser config is present and enabled, reads the first PDF's text and
 * overwrites document fields from the configured tokens. CreateImage renders each PDF's pages to
 * image files, and CreatePDF copies each PDF under an indexed name. ProcessDicom renders every
 * page into a temp folder, passes the pages to the base DICOM step and then deletes them.
 * GetInstanceImages is an override, so any base code that asks for instance images receives
 * rendered pages.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Parser
{
    /// <summary>
    /// Parses a bundle of PDF files like images; values the file name does not give are read from
    /// the PDF text through the text parser's hints. Images and DICOM are rendered from the pages.
    /// </summary>
    public class WGP_PDFParser : WGP_ImageParser
    {
        /// <summary>
        /// This default instance only takes part in parsing once RefreshConfigContainer adds it to
        /// the container.
        /// </summary>
        public WGC_TextParser TextParserConfig { get; set; } = new();

        public WGP_PDFParser(ILogger logger) : base(logger)
        {
        }

        public override void RefreshConfigContainer()
        {
            base.RefreshConfigContainer();
            ConfigContainer.Add(TextParserConfig);
        }

        protected override WME_MedicalDoc? ParseSource(WGM_FileCollection source, WGC_ConfigContainer configs)
        {
            // The base result comes first. The text pass runs only when there is a document and
            // the text config is both found and enabled; otherwise the base result, including
            // null, is returned unchanged.
            WME_MedicalDoc? doc = base.ParseSource(source, configs);
            WGC_TextParser? cfgText = configs.Get<WGC_TextParser>(Logger);
            if (doc == null || cfgText == null || !cfgText.IsEnabled) return doc;

            // Only source[0], the first file, is read for text. If reading fails, the error is
            // logged and the document keeps the values it already had.
            WC_Result res = WPDF_Renderer.TryPdfToText(source[0].FilePath, out Dictionary<int, string> pages);
            if (res.IsFailed)
            {
                Logger?.LogError("Failed to read PDF text: {Error}", res.ErrorMessage);
                return doc;
            }

            // Pages are sorted by key and joined with "\n", so {2:"b", 1:"a"} gives "a\nb". A
            // token can therefore match text that spans a page break.
            string text = string.Join("\n", pages.OrderBy(p => p.Key).Select(p => p.Value));
            // A token that yields null or empty text is skipped, so the value already set from the
            // file name stays. Keys not handled by the switch are ignored.
            foreach (var token in cfgText.Tokens)
            {
                string value = WC_TextParser.ParseToken(text, token.Value);
                if (string.IsNullOrEmpty(value)) continue;

                switch (token.Key)
                {
                    case EW_MetaItem.PatientID: doc.Patient.Id = value; break;
                    // The whole parsed name text goes into GivenName.
                    case EW_MetaItem.PatientName: doc.Patient.Name.GivenName = value; break;
                    case EW_MetaItem.AccessionNumber: doc.Prescription.AccessionNumber = value; break;
                    case EW_MetaItem.TestDateTime: doc.Study.TestStartDate = value.EnsureDateTime(); break;
                    // The prescription code is written to both the order and the study, so the two
                    // stay equal.
                    case EW_MetaItem.PrescriptionCode:
                        doc.Prescription.Prescription.Code = value;
                        doc.Study.Prescription.Code = value;
                        break;
                    case EW_MetaItem.PerformedDepartmentCode: doc.Study.PerformedDepartment.Code = value; break;
                    case EW_MetaItem.PerformedRoomCode: doc.Study.PerformedRoom.Code = value; break;
                    case EW_MetaItem.PerformerID: doc.Study.Performer.Id = value; break;
                    case EW_MetaItem.TestDeviceCode: doc.Study.TestDevice.Code.Code = value; break;
                }
            }
            return doc;
        }

        protected override void CreateImage(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            // Without an image config, no images are rendered at all.
            WGC_Image? cfgImage = configs.Get<WGC_Image>(Logger);
            if (cfgImage == null) return;

            var files = GetFiles(doc);
            for (int i = 0; i < files.Count; i++)
            {
                // The resolution passed is pixels per inch (25.4 mm per inch), so 10 px/mm gives
                // 10 * 254 / 10 = 254. A file that fails is logged and the loop continues with the
                // next one.
                WC_Result res = WPDF_Renderer.TryPdfToImages(files[i], outputFolder, GetIndexedName(outputName, i, files.Count),
                    out List<string> images, cfgImage.PixelPerMM * 254 / 10, null, cfgImage.Format, cfgImage.Quality);
                if (res.IsFailed)
                {
                    Logger?.LogError("Failed to create image: {Error}", res.ErrorMessage);
                    continue;
                }
                foreach (string image in images) Logger?.LogInformation("Image saved: {Name}", WC_Func.ExtractFileName(image, true));
            }
        }

        protected override void CreatePDF(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            var files = GetFiles(doc);
            for (int i = 0; i < files.Count; i++)
            {
                string fileName = GetIndexedName(outputName, i, files.Count) + ".pdf";
                // The file is copied byte for byte under the indexed name plus ".pdf", and an
                // existing file of that name is overwritten.
                File.Copy(files[i], WC_Func.MakePath(outputFolder, fileName), true);
                Logger?.LogInformation("PDF saved: {Name}", fileName);
            }
        }

        protected override void ProcessDicom(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            WGC_Output? cfgOutput = configs.Get<WGC_Output>(Logger);
            // Pages are rendered only when a DICOM file is to be created or sent to PACS.
            if (cfgOutput == null || (!cfgOutput.CreateDICOM && !cfgOutput.SendToPACS)) return;

            // Every page of every PDF becomes one secondary capture.
            List<string> pages = GetInstanceImages(GetFiles(doc), WIN_Folder.GetDefaultTempFolder(true));
            // The rendered pages are temporary; they are deleted once the base DICOM step returns.
            ProcessDicomImages(doc, pages, outputFolder, outputName, configs);
            foreach (string page in pages) File.Delete(page);
        }

        /// <summary>
        /// The pages of every PDF, rendered as images into folder.
        /// </summary>
        protected override List<string> GetInstanceImages(List<string> files, string folder)
        {
            // Each PDF gets a fresh GUID as its base name, so pages from different PDFs in the
            // same folder cannot collide. A PDF that fails to render is skipped silently, so the
            // list may be shorter than expected or empty.
            List<string> pages = [];
            foreach (string pdf in files)
            {
                if (WPDF_Renderer.TryPdfToImages(pdf, folder, WC_Func.MakeGUID(), out List<string> images).IsSuccess)
                    pages.AddRange(images);
            }
            return pages;
        }
    }
}
