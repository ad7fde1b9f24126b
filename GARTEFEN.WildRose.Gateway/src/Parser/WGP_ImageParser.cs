/*
 * Turns a bundle of image files into a medical document whose instances point at those files. It
 * then produces the outputs the base parser asks for: converted images, one PDF of all images, a
 * DICOM secondary capture per image, and an outbound document. Each output step reads the file
 * list back from the document through GetFiles. Only instances whose files still exist take part,
 * in instance order. Backup moves each source file into a dated folder.
 */
using System.Drawing;
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Parser
{
    /// <summary>
    /// Parses a bundle of image files: the document comes from the first file's name through the
    /// name parser, and every file of the bundle is attached to it as an instance.
    /// </summary>
    public class WGP_ImageParser : WGP_Parser<WGM_FileCollection>
    {
        /// <summary>
        /// This is added to ConfigContainer by RefreshConfigContainer. ParseSource looks it up
        /// through the configs argument rather than reading this property.
        /// </summary>
        public WGC_NameParser NameParserConfig { get; set; } = new();

        public WGP_ImageParser(ILogger logger) : base(logger)
        {
        }

        public override void RefreshConfigContainer()
        {
            base.RefreshConfigContainer();
            ConfigContainer.Add(NameParserConfig);
        }

        protected override WME_MedicalDoc? ParseSource(WGM_FileCollection source, WGC_ConfigContainer configs)
        {
            // Invalid entries are dropped before the count check, so a bundle of only invalid
            // files fails here.
            source.RemoveInvalid();
            if (source.Count == 0)
            {
                Logger?.LogError("Failed to parse: no file in bundle");
                return null;
            }

            WME_MedicalDoc doc = new();
            // Only the first file's name is parsed. Without a name parser config, the document
            // still gets its instances but no fields from the name.
            configs.Get<WGC_NameParser>(Logger)?.ParseName(WC_Func.ExtractFileName(source[0].OriginalFileName, false), doc, Logger);
            foreach (WGM_FileItem item in source)
            {
                WME_Instance instance = new();
                // The instance points at the working file path, while FileName keeps the name as
                // received.
                instance.SetFile(item.FilePath);
                instance.FileName = item.OriginalFileName;
                doc.Study.Instances.Add(instance);
            }
            return doc;
        }

        protected override void CreateImage(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            WGC_Image? cfgImage = configs.Get<WGC_Image>(Logger);
            // With no image config, no image files are written at all.
            if (cfgImage == null) return;

            var files = GetFiles(doc);
            for (int i = 0; i < files.Count; i++)
            {
                // For example, three files with output name "A" give "A_1", "A_2" and "A_3".
                string name = GetIndexedName(outputName, i, files.Count);
                WC_Result res = SaveImage(files[i], outputFolder, name, cfgImage, out string fileName);
                if (res.IsFailed)
                {
                    Logger?.LogError("Failed to create image: {Error}", res.ErrorMessage);
                    // A failed file is skipped and the rest are still saved. Numbering follows the
                    // file index, so a failed second file leaves "A_1" and "A_3".
                    continue;
                }
                Logger?.LogInformation("Image saved: {Name}", fileName);
            }
        }

        protected override void CreatePDF(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            string fileName = outputName + ".pdf";
            // Every existing instance file goes into one PDF, named after the output.
            WC_Result res = WPDF_Renderer.TryImagesToPdf(GetFiles(doc), WC_Func.MakePath(outputFolder, fileName));
            if (res.IsFailed)
            {
                Logger?.LogError("Failed to create PDF: {Error}", res.ErrorMessage);
                return;
            }
            Logger?.LogInformation("PDF saved: {Name}", fileName);
        }

        protected override void ProcessDicom(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            ProcessDicomImages(doc, GetFiles(doc), outputFolder, outputName, configs);
        }

        protected override void CreateOutbound(WME_MedicalDoc doc, string outboundFolder)
        {
            // The backup moves the sources away and the worklist moves the instance files it
            // takes, so the outbound document names instance images beside it.
            doc.Study.Instances = [.. GetInstanceImages(GetFiles(doc), outboundFolder).Select(path => { WME_Instance instance = new(); instance.SetFile(path); return instance; })];
            base.CreateOutbound(doc, outboundFolder);
        }

        protected override void BackupSource(WGM_FileCollection source, string backupFolder)
        {
            foreach (WGM_FileItem item in source)
            {
                // Each file is backed up on its own. BackupFile catches its own errors, so one
                // failure does not stop the rest.
                BackupFile(item, backupFolder, Logger);
            }
        }

        /// <summary>
        /// One secondary capture per image, all in one study and series and numbered 1..n; each
        /// image is converted to JPEG or BMP first, as the DICOM settings choose.
        /// </summary>
        protected void ProcessDicomImages(WME_MedicalDoc doc, List<string> images, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            WGC_DICOM? cfgDicom = configs.Get<WGC_DICOM>(Logger);
            WGC_Output? cfgOutput = configs.Get<WGC_Output>(Logger);
            if (cfgDicom == null || cfgOutput == null) return;
            // DICOM work needs both configs and at least one of creating a file or sending to
            // PACS.
            if (!cfgOutput.CreateDICOM && !cfgOutput.SendToPACS) return;

            // A temporary image config built from the DICOM settings: compression chooses JPEG,
            // otherwise BMP, with the DICOM quality and resize width.
            WGC_Image cfgImage = new()
            {
                Format = cfgDicom.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Bmp,
                Quality = cfgDicom.Quality,
                ResizeWidth = cfgDicom.ResizeWidth,
            };
            string tempFolder = WIN_Folder.GetDefaultTempFolder(true);
            WD_ConnectionInfo conn = new(cfgDicom.RemoteAE, cfgDicom.RemoteHost, cfgDicom.RemotePort, cfgDicom.LocalAE);
            // One DICOM document is reused for every image. SetImage stamps each with instance
            // number i + 1 from the image's position in the list.
            WD_Dicom dicom = WD_Dicom.NewDocument(doc);

            for (int i = 0; i < images.Count; i++)
            {
                // A GUID name keeps each converted image distinct inside the shared temp folder.
                WC_Result res = SaveImage(images[i], tempFolder, WC_Func.MakeGUID(), cfgImage, out string tempName);
                if (res.IsFailed)
                {
                    Logger?.LogError("Failed to create DICOM: {Error}", res.ErrorMessage);
                    continue;
                }
                string tempPath = WC_Func.MakePath(tempFolder, tempName);
                dicom.SetImage(tempPath, i + 1);
                // The temp image is deleted right after SetImage, so SetImage must have taken the
                // pixel data before returning.
                File.Delete(tempPath);

                dicom.Meta.SourceAETitle.SetValue(cfgDicom.LocalAE);
                // The custom modality replaces "SC" only when UseCustomModality is set.
                dicom.Modality.Modality.SetValue(cfgDicom.UseCustomModality ? cfgDicom.ModalitySC : "SC");
                // The output name uses the image's index, so a failed conversion leaves a gap in
                // the numbering.
                DoProcessDicom(dicom, cfgOutput.CreateDICOM, cfgOutput.SendToPACS, cfgDicom.BackupOnFailure, conn, outputFolder, GetIndexedName(outputName, i, images.Count));
            }
        }

        protected static List<string> GetFiles(WME_MedicalDoc doc)
        {
            // A null FullPath becomes "", which File.Exists rejects. Missing files are dropped
            // without logging.
            return [.. doc.Study.Instances.Select(i => i.FullPath ?? "").Where(File.Exists)];
        }

        /// <summary>
        /// The instance files as images in folder, each named by a new GUID: copies of the images.
        /// </summary>
        protected virtual List<string> GetInstanceImages(List<string> files, string folder)
        {
            List<string> images = [];
            foreach (string file in files)
            {
                // The GUID name avoids clashes in the outbound folder, and the source extension is
                // kept.
                string image = WC_Func.MakePath(folder, WC_Func.MakeGUID() + Path.GetExtension(file));
                File.Copy(file, image);
                images.Add(image);
            }
            return images;
        }

        /// <summary>
        /// "name" for a single file, "name_1", "name_2", ... for several.
        /// </summary>
        protected static string GetIndexedName(string outputName, int index, int count)
        {
            // The index is zero-based but shown one-based. A count of 1 or less returns the name
            // unchanged.
            return count > 1 ? $"{outputName}_{index + 1}" : outputName;
        }

        /// <summary>
        /// Copies the file as it is when the original format is kept, else converts it to the
        /// configured format.
        /// </summary>
        protected static WC_Result SaveImage(string srcPath, string outputFolder, string outputName, WGC_Image cfgImage, out string fileName)
        {
            try
            {
                if (cfgImage.KeepOriginalFormat)
                {
                    fileName = outputName + Path.GetExtension(srcPath);
                    // An existing file of that name is overwritten. The source extension is kept,
                    // for example "A" with a ".tif" source gives "A.tif".
                    File.Copy(srcPath, WC_Func.MakePath(outputFolder, fileName), true);
                    return WC_Result.Ok();
                }

                // The extension is the lower-cased enum name, for example Jpg gives ".jpg".
                fileName = outputName + "." + cfgImage.Format.ToString().ToLower();
                using Bitmap bitmap = new(srcPath);
                using Bitmap resized = WDR_Util.ResizeBitmap(bitmap, cfgImage.ResizeWidth);
                WDR_Util.BitmapAsImage(resized, WC_Func.MakePath(outputFolder, fileName), cfgImage.Format, cfgImage.Quality);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // The out parameter must be set on every path, so a failure reports an empty name.
                fileName = "";
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Moves one source file into backupFolder\yyyy\MM\dd, named "HHmmss^original name".
        /// </summary>
        internal static void BackupFile(WGM_FileItem item, string backupFolder, ILogger? logger)
        {
            try
            {
                DateTime now = DateTime.Now;
                // The format gives year, month and day folders separated by backslashes, nested
                // under backupFolder.
                string folderPath = WC_Func.MakePath(backupFolder, now.ToString(@"yyyy\\MM\\dd"));
                if (!WC_Func.EnsureFolderPath(folderPath))
                {
                    logger?.LogError("Failed to create backup folder: {Folder}", folderPath);
                    // The source file stays where it is when the folder cannot be made.
                    return;
                }

                // The name has only a seconds-resolution time prefix. A second file of the same
                // name moved within the same second makes File.Move throw, and that file stays in
                // place.
                string fileName = $"{now:HHmmss}^{item.OriginalFileName}";
                File.Move(item.FilePath, WC_Func.MakePath(folderPath, fileName));
                logger?.LogInformation("Backup successful: {Name}", fileName);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller carries on.
                logger?.LogError(ex, "Exception occurred while backup: {error}", ex.Message);
            }
        }
    }
}
