/*
 * Turns ECG source files into medical documents and then into images, PDFs and DICOM objects, on
 * top of the generic file parser base. DoPrepare loads an XSLT script, decrypting it when
 * configured, into a memory stream the instance owns; ParseSource applies that script to each file
 * and reads the result into an ECG document; DoComplete releases the stream, so ParseSource
 * depends on a successful DoPrepare before it. CreateImage, CreatePDF and the secondary-capture
 * branch of ProcessDicom all build a drawing design through CreateECGDesign and render it.
 * BackupSource moves each handled source file into per-day folders.
 */
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.Drawing.ECG.Container;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;
using System;
using System.Drawing;
using System.IO;

namespace GARTEFEN.WildRose.Gateway.Parser
{
    public abstract class WGP_ECGParser : WGP_Parser<WGM_FileItem>
    {
        /// <summary>
        /// Key material used to decrypt encrypted XSLT scripts; it is set once in the constructor
        /// and shared by every later DoPrepare call.
        /// </summary>
        private readonly WC_AESKey _AESKey = new();

        /// <summary>
        /// In-memory copy of the prepared XSLT script, owned by this parser: replaced in DoPrepare,
        /// read by ParseSource, disposed in DoComplete.
        /// </summary>
        private MemoryStream _XsltStream;

        public WGC_ECG ECGConfig { get; set; } = new();

        public WGC_ScriptParser ScriptConfig { get; set; } = new();

        public WGP_ECGParser(ILogger logger) : base(logger)
        {
            this._AESKey.SetKeyAscII("<AES_KEY>", "<AES_SALT>");
        }

        /// <summary>
        /// Adds configurations to the ConfigContainer.
        /// </summary>
        public override void RefreshConfigContainer()
        {
            base.RefreshConfigContainer();

            // Registering the two config objects here lets DoPrepare and the output methods later
            // look them up by type through the container.
            ConfigContainer.Add(this.ECGConfig);
            ConfigContainer.Add(this.ScriptConfig);
        }

        /// <summary>
        /// Determines whether the preparation (especially XSLT file loading) has been successful.
        /// </summary>
        /// <param name="configs">The configuration container</param>
        protected override bool DoPrepare(WGC_ConfigContainer configs)
        {
            // The script settings come from the container passed in, not directly from the
            // ScriptConfig property; a missing entry makes preparation fail.
            WGC_ScriptParser cfgScript = configs.Get<WGC_ScriptParser>(Logger);
            if (cfgScript is null)
            {
                return false;
            }

            if (!File.Exists(cfgScript.ScriptPath))
            {
                Logger?.LogError("XSLT does not exist : {ScriptPath}", cfgScript.ScriptPath);
                return false;
            }

            // Any stream left from an earlier preparation is released first, so preparing again
            // never holds two scripts in memory.
            this._XsltStream?.Dispose();
            this._XsltStream = null;

            if (cfgScript.ScriptEncryption)
            {
                WC_AES aes = new(this._AESKey);
                // On a decryption failure the method returns false and the stream field is
                // whatever the decryptor put in the out argument.
                if (aes.TryDecryptFile(cfgScript.ScriptPath, out this._XsltStream) is false)
                {
                    Logger?.LogError("Failed to load XSLT : {ScriptPath}", cfgScript.ScriptPath);
                    return false;
                }
            }
            else
            {
                // The plain script is copied into memory and rewound to the start, so the file
                // handle closes at once and the transform later reads from the beginning.
                using (FileStream fs = File.OpenRead(cfgScript.ScriptPath))
                {
                    this._XsltStream = new MemoryStream();
                    fs.CopyTo(this._XsltStream);
                    this._XsltStream.Position = 0;
                }
            }

            return true;
        }



        /// <summary>
        /// Handles the completion of the process.
        /// </summary>
        /// <param name="exitCode">The exit code indicating the result of the process</param>
        /// <param name="configs">The configuration container</param>
        protected override void DoComplete(int exitCode, WGC_ConfigContainer configs)
        {
            // Releasing the script here means ParseSource cannot run again until DoPrepare has
            // succeeded once more.
            this._XsltStream?.Dispose();
            this._XsltStream = null;

            base.DoComplete(exitCode, configs);
        }



        /// <summary>
        /// Parses the .xml files and returns an ECGDoc instance.
        /// </summary>
        /// <param name="item">The file item containing data to load</param>
        /// <param name="configs">The configuration container</param>
        protected override WME_MedicalDoc ParseSource(WGM_FileItem item, WGC_ConfigContainer configs)
        {
            // Declared outside the try so the finally block can dispose it on every path,
            // including early returns and exceptions.
            MemoryStream xmlStream = null;

            try
            {
                // The source file is transformed by the prepared XSLT into an XML stream; a failed
                // result or no stream ends parsing with null.
                WC_Result result = WC_MemXslt.TryTransformXmlToStream(item.FilePath, this._XsltStream, out xmlStream);
                if (result.IsFailed || xmlStream is null)
                {
                    Logger?.LogError("Failed to transform script : {Error}", result.ErrorMessage);
                    return null;
                }

                // The transformed stream is rewound to the start before the document reads it.
                xmlStream.Position = 0;
                WME_ECGDoc draftDoc = new();
                result = draftDoc.ReadFromStream(xmlStream);
                if (result.IsFailed)
                {
                    Logger?.LogError("Failed to load ECG document {Error}", result.ErrorMessage);
                    return null;
                }

                // The subclass hook gets the document read from the transformed XML, and whatever
                // it returns becomes the parse result.
                return OnParseECGRaw(draftDoc);
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged and turned into a null result rather than
                // passed to the caller.
                Logger?.LogError(ex, "Unhandled exception occurred while parsing: {error}", ex.Message);
                return null;
            }
            finally
            {
                xmlStream?.Dispose();
            }
        }

        /// <summary>
        /// Subclass hook that adjusts or completes the ECG document read from the transformed XML;
        /// its return value is handed back as the result of ParseSource.
        /// </summary>
        protected abstract WME_ECGDoc OnParseECGRaw(WME_ECGDoc rawDoc);

        /// <summary>
        /// Moves the source file into a dated subfolder of the backup folder.
        /// </summary>
        /// <param name="item">The file item to back up</param>
        /// <param name="backupFolder">The root folder for backup</param>
        protected override void BackupSource(WGM_FileItem item, string backupFolder)
        {
            try
            {
                if (WC_Func.EnsureFolderPath(backupFolder) is false)
                {
                    Logger?.LogError("Backup folder is invalid: {Folder}", backupFolder);
                    return;
                }

                DateTime now = DateTime.Now;
                // In a DateTime custom format each backslash escapes the next character, so each
                // doubled backslash yields one literal backslash and the result is three nested
                // folders: year, month and day.
                string subDir = now.ToString(@"yyyy\\MM\\dd");
                string folderPath = WC_Func.MakePath(backupFolder, subDir);
                if (WC_Func.EnsureFolderPath(folderPath) is false)
                {
                    Logger?.LogError("Failed to create backup folder: {SubDir}", subDir);
                    return;
                }

                // The time prefix keeps files with the same original name apart, so a file named
                // a.xml moved at 14:05:09 becomes 140509^a.xml; two such files in the same second
                // collide, File.Move then throws, and the catch below logs it.
                string fileName = $"{now:HHmmss}^{item.OriginalFileName}";
                string filePath = WC_Func.MakePath(folderPath, fileName);
                File.Move(item.FilePath, filePath);
                Logger?.LogInformation("Backup successful: {Name}", fileName);
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Exception occurred while backup: {error}", ex.Message);
            }
        }

        protected override void CreateImage(WME_MedicalDoc doc,
                                            string outputFolder, string outputName,
                                            WGC_ConfigContainer configs)
        {
            WGC_ECG cfgECG = configs.Get<WGC_ECG>(Logger);
            WGC_Image cfgImage = configs.Get<WGC_Image>(Logger);
            // The pattern match both checks the document type and binds ecgDoc for the rest of the
            // method.
            if (doc is not WME_ECGDoc ecgDoc || cfgECG is null || cfgImage is null)
            {
                Logger?.LogError("Failed to create image: Required value is missing.");
                return;
            }

            // Design building and rendering are split so the PDF and DICOM paths can share the
            // same design step.
            WC_Result result = CreateECGDesign(ecgDoc, cfgECG, out WDR_ECGDesign design);
            if (result.IsFailed || design is null)
            {
                Logger?.LogError("Failed to create image: {Error}", result.ErrorMessage);
                return;
            }

            // The extension is the lower-cased format name, so Jpg gives "name.jpg".
            string fileName = $"{outputName}.{cfgImage.Format.ToString().ToLower()}";
            string imagePath = WC_Func.MakePath(outputFolder, fileName);

            result = CreateECGImage(imagePath, design, cfgImage);
            if (result.IsFailed)
            {
                Logger?.LogError("Failed to create image: {Error}", result.ErrorMessage);
                return;
            }

            Logger?.LogInformation("Image saved: {Name}", fileName);
        }

        protected override void CreatePDF(WME_MedicalDoc doc,
                                          string outputFolder, string outputName,
                                          WGC_ConfigContainer configs)
        {
            WGC_ECG cfgECG = configs.Get<WGC_ECG>(Logger);
            if (doc is not WME_ECGDoc ecgDoc || cfgECG is null)
            {
                Logger?.LogError("Failed to create PDF: Required value is missing.");
                return;
            }

            WC_Result result = CreateECGDesign(ecgDoc, cfgECG, out WDR_ECGDesign design);
            if (result.IsFailed || design is null)
            {
                Logger?.LogError("Failed to create PDF: {Error}", result.ErrorMessage);
                return;
            }

            string fileName = $"{outputName}.pdf";
            string pdfPath = WC_Func.MakePath(outputFolder, fileName);

            // The PDF is written straight from the design, with no image rendering step in
            // between.
            result = PDF.Container.WPDF_Writer.WritePDF(design, pdfPath, true);
            if (result.IsFailed)
            {
                Logger?.LogError("Failed to create PDF: {Error}", result.ErrorMessage);
                return;
            }

            Logger?.LogInformation("PDF saved: {Name}", fileName);
        }

        protected override void ProcessDicom(WME_MedicalDoc doc,
                                             string outputFolder, string outputName,
                                             WGC_ConfigContainer configs)
        {
            WGC_ECG cfgECG = configs.Get<WGC_ECG>(Logger);
            WGC_DICOM cfgDicom = configs.Get<WGC_DICOM>(Logger);
            WGC_Image cfgImage = configs.Get<WGC_Image>(Logger);
            WGC_Output cfgOutput = configs.Get<WGC_Output>(Logger);
            if (doc is not WME_ECGDoc ecgDoc ||
                cfgECG is null || cfgDicom is null || cfgImage is null || cfgOutput is null)
            {
                Logger?.LogError("Failed to create DICOM: required value is missing.");
                return;
            }

            // Nothing is built when neither a DICOM file nor a PACS send is requested.
            if (cfgOutput.CreateDICOM is false && cfgOutput.SendToPACS is false)
            {
                return;
            }

            // The DicomECG flag decides whether the object is a twelve-lead waveform built from
            // the document, or a document object that gets a rendered page image further on.
            WD_Dicom dicom = cfgDicom.DicomECG ? WD_Dicom.NewTwelveLeadECGWaveform(ecgDoc)
                                               : WD_Dicom.NewDocument(ecgDoc);
            if (dicom is null)
            {
                Logger?.LogError("Failed to create DICOM: DICOM initialize");
                return;
            }

            dicom.Meta.SourceAETitle.SetValue(cfgDicom.LocalAE);

            // With the flag on and no custom modality this gives "ECG"; with the flag off and no
            // custom modality it gives "SC".
            string modality = cfgDicom.DicomECG ? cfgDicom.UseCustomModality ? cfgDicom.ModalityECG : "ECG"
                                                : cfgDicom.UseCustomModality ? cfgDicom.ModalitySC : "SC";
            dicom.Modality.Modality.SetValue(modality);

            if (cfgDicom.DicomECG is false)
            {
                string tempFolder = WIN_Folder.GetDefaultTempFolder(true);
                if (Directory.Exists(tempFolder) is false)
                {
                    Logger?.LogError("Failed to create DICOM: invalid temporary folder, {Folder}", tempFolder);
                    return;
                }

                // Jpg is chosen when compression is on and Bmp when it is off; the GUID file name
                // keeps concurrent temporary images from clashing.
                EW_ImageFormat compression = cfgDicom.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Bmp;
                string fileName = $"{WC_Func.MakeGUID()}.{compression.ToString().ToLower()}";
                string imagePath = WC_Func.MakePath(tempFolder, fileName);
                // The secondary-capture image takes its format, quality and width from the DICOM
                // settings and only its resolution from the image settings.
                WGC_Image cfgSecondaryCapture = new()
                {
                    Format = compression,
                    Quality = cfgDicom.Quality,
                    ResizeWidth = cfgDicom.ResizeWidth,
                    PixelPerMM = cfgImage?.PixelPerMM ?? 6,
                };

                WC_Result result2 = CreateECGDesign(ecgDoc, cfgECG, out WDR_ECGDesign design);
                if (result2.IsFailed || design is null)
                {
                    Logger?.LogError("Failed to create DICOM: {Error}", result2.ErrorMessage);
                    return;
                }
                result2 = CreateECGImage(imagePath, design, cfgSecondaryCapture);
                if (result2.IsFailed)
                {
                    Logger?.LogError("Failed to create DICOM: {Error}", result2.ErrorMessage);
                    return;
                }

                // SetImage is given the path, so the temporary file can only be deleted after this
                // call.
                dicom.SetImage(imagePath, 1);
                File.Delete(imagePath);
            }

            // The connection info is built in both branches and passed on even when only a local
            // DICOM file is wanted.
            WD_ConnectionInfo ciPACS = new(cfgDicom.RemoteAE, cfgDicom.RemoteHost, cfgDicom.RemotePort, cfgDicom.LocalAE);
            DoProcessDicom(dicom, cfgOutput.CreateDICOM, cfgOutput.SendToPACS, cfgDicom.BackupOnFailure, ciPACS, outputFolder, outputName);
        }

        protected static WC_Result CreateECGDesign(WME_ECGDoc doc, WGC_ECG cfgECG, out WDR_ECGDesign design)
        {
            // The out value is never null: it starts as an empty design even when a custom design
            // file then fails to open.
            design = new();

            // A custom design file is used only if it exists; otherwise the built-in layout named
            // by the config is applied.
            if (File.Exists(cfgECG.CustomDesign))
            {
                WC_Result result = design.OpenFromFile(cfgECG.CustomDesign);
                if (result.IsFailed)
                {
                    return result;
                }
            }
            else
            {
                design.SetECGDesign(cfgECG.ECGDesign);
            }

            WDR_ECGDataSource ds = new()
            {
                Document = doc
            };
            // The display settings from config override whatever speed, gains and rhythm leads the
            // design carries, for both image and PDF output.
            ds.DisplayInfo.Speed = cfgECG.Speed;
            ds.DisplayInfo.LimbGain = cfgECG.LimbGain;
            ds.DisplayInfo.ChestGain = cfgECG.ChestGain;
            ds.DisplayInfo.RhythmCh1 = cfgECG.RhythmCh1;
            ds.DisplayInfo.RhythmCh2 = cfgECG.RhythmCh2;
            ds.DisplayInfo.RhythmCh3 = cfgECG.RhythmCh3;

            // Binding the data source last means the design already has its layout before the
            // document and display settings are applied.
            design.RefreshData(ds);
            return WC_Result.Ok();
        }

        protected static WC_Result CreateECGImage(string imagePath, WDR_ECGDesign design, WGC_Image cfgImage)
        {
            if (WC_Func.EnsureFilePath(imagePath) is false)
            {
                return WC_Result.Fail($"Image path is invalid: {imagePath}");
            }

            try
            {
                // Only the first page is rendered, at PixelPerMM pixels per millimetre, then
                // resized to ResizeWidth; both bitmaps are disposed by the using blocks.
                using (Bitmap bitmap = design.RenderPage(0, cfgImage.PixelPerMM))
                {
                    using (Bitmap resizedBitmap = WDR_Util.ResizeBitmap(bitmap, cfgImage.ResizeWidth))
                    {
                        WDR_Util.BitmapAsImage(resizedBitmap, imagePath, cfgImage.Format, cfgImage.Quality);
                        return WC_Result.Ok();
                    }
                }
            }
            catch (Exception ex)
            {
                // Render and save exceptions are returned as a failed result, so callers only need
                // to check the result.
                return WC_Result.Fail(ex);
            }
        }
    }
}
