/*
 * Implements the parser steps for file-based gateways. The source file is read whole into memory
 * and handed to a subclass, which returns a measurement document. Each output step builds a fresh
 * design from that document through CreateRawDesign, with OnCreateRawDesign supplying the layout.
 * The design is rendered to an image file, written as a PDF, or rendered to a temporary image that
 * is embedded into a DICOM object. Backup moves the processed source into dated subfolders.
 */
using System.Drawing;
using GARTEFEN.WildRose.Drawing.Measurement.Container;
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.PDF.Container;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Parser
{
    /// <summary>
    /// Processes file-type gateways.
    /// </summary>
    public abstract class WGP_RawParser : WGP_Parser<WGM_FileItem>
    {
        protected WGP_RawParser(ILogger logger) : base(logger) { }

        #region WGP_Parser Method

        /// <summary>
        /// Copies the file into memory and closes it before parsing, so the source is not held open
        /// while the subclass works. Position is reset so parsing starts at the first byte. Any
        /// exception, including one from OnParseRawStream, is logged and gives null.
        /// </summary>
        protected override WME_MedicalDoc ParseSource(WGM_FileItem item, WGC_ConfigContainer configs)
        {
            try
            {
                using MemoryStream rawStream = new();
                using (FileStream src = new(item.FilePath, FileMode.Open, FileAccess.Read))
                {
                    src.CopyTo(rawStream);
                    rawStream.Position = 0;
                }

                return OnParseRawStream(rawStream);
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Unhandled exception occurred while parsing: {error}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Moves rather than copies the file, so the source leaves its folder. The target is
        /// backupFolder\yyyy\MM\dd\HHmmss^name; for example, scan.raw backed up at 14:05:09 becomes
        /// 140509^scan.raw. File.Move throws when that name already exists; the exception is logged
        /// and the source stays in place.
        /// </summary>
        protected override void BackupSource(WGM_FileItem item, string backupFolder)
        {
            try
            {
                if (!WC_Func.EnsureFolderPath(backupFolder))
                {
                    Logger?.LogError("Backup folder is invalid: {Folder}", backupFolder);
                    return;
                }

                DateTime now = DateTime.Now;
                // In the verbatim string, each doubled backslash is the format escape for one
                // literal backslash, so the result is three nested folder levels.
                string subDir = now.ToString(@"yyyy\\MM\\dd");
                string backup = WC_Func.MakePath(backupFolder, subDir);
                if (!WC_Func.EnsureFolderPath(backup))
                {
                    Logger?.LogError("Failed to create backup folder: {SubDir}", subDir);
                    return;
                }

                string fileName = $"{now:HHmmss}^{item.OriginalFileName}";
                string savePath = WC_Func.MakePath(backup, fileName);

                File.Move(item.FilePath, savePath);
                Logger?.LogInformation("Backup successful: {Name}", fileName);

            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, "Exception occurred while backup: {error}", ex.Message);
            }
        }

        protected override void CreateImage(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            // A non-measurement document or missing image settings throws, while a design or
            // render failure is only logged.
            WGC_Image? cfgImage = configs.Get<WGC_Image>(Logger);
            if (doc is not WME_MeasurementDoc measDoc || cfgImage == null)
            {
                throw new InvalidOperationException($"Value cannot be null: {nameof(WME_MeasurementDoc)} / {nameof(WGC_Image)}");
            }

            WDR_MeasDesign? design = CreateRawDesign(measDoc);
            if (design == null)
            {
                Logger?.LogError("Failed to create design.");
                return;
            }

            // The extension comes from the format enum name, so Jpg gives "name.jpg".
            string fileName = outputName + "." + cfgImage.Format.ToString().ToLower();

            WC_Result res = CreateRawImage(WC_Func.MakePath(outputFolder, fileName), design, cfgImage);
            if (res.IsFailed)
            {
                Logger?.LogError("Failed to create image: {Error}", res.ErrorMessage);
                return;
            }

            Logger?.LogInformation("Image saved: {Name}", fileName);
        }

        protected override void CreatePDF(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            // Unlike the image step, this reads nothing from configs; only the document type is
            // checked, and the file is always outputName.pdf.
            if (doc is not WME_MeasurementDoc measDoc)
            {
                throw new InvalidOperationException($"Value cannot be null: {nameof(WME_MeasurementDoc)}");
            }

            WDR_MeasDesign? design = CreateRawDesign(measDoc);
            if (design == null)
            {
                Logger?.LogError("Failed to create design.");
                return;
            }

            string fileName = outputName + ".pdf";

            string pdfPath = WC_Func.MakePath(outputFolder, fileName);

            WC_Result res = WPDF_Writer.WritePDF(design, pdfPath, true);

            if (res.IsFailed)
            {
                Logger?.LogError("Failed to create PDF: {Error}", res.ErrorMessage);
                return;
            }
            Logger?.LogInformation("PDF saved: {Name}", fileName);

        }
        protected override void ProcessDicom(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs)
        {
            WGC_DICOM? cfgDICOM = configs.Get<WGC_DICOM>(Logger);
            WGC_Image? cfgImage = configs.Get<WGC_Image>(Logger);
            WGC_Output? cfgOutput = configs.Get<WGC_Output>(Logger);

            // All three settings and a measurement document are required before any work starts; a
            // missing one is logged, not thrown.
            if (doc is not WME_MeasurementDoc measDoc ||
                cfgDICOM == null ||
                cfgImage == null ||
                cfgOutput == null
                )
            {
                Logger?.LogError("Failed to create DICOM: required value is missing.");
                return;
            }

            // Returns silently, before any rendering, when neither a DICOM file nor a PACS send is
            // wanted.
            if (!cfgOutput.CreateDICOM && !cfgOutput.SendToPACS)
            {
                return;
            }

            WD_Dicom? dicom = WD_Dicom.NewDocument(measDoc);
            if (dicom == null)
            {
                Logger?.LogError("Failed to create DICOM: DICOM initialize");
                return;
            }

            dicom.Meta.SourceAETitle.SetValue(cfgDICOM.LocalAE);
            // The modality tag is SC unless the DICOM settings turn on a custom value.
            string modalitySC = cfgDICOM.UseCustomModality ? cfgDICOM.ModalitySC : "SC";
            dicom.Modality.Modality.SetValue(modalitySC);

            string tempFolder = WIN_Folder.GetDefaultTempFolder(true);
            if (!Directory.Exists(tempFolder))
            {
                Logger?.LogError("Failed to create DICOM: invalid temporary folder, {Folder}", tempFolder);
                return;
            }

            // Compression picks JPEG, otherwise BMP. A GUID name keeps renders in the shared temp
            // folder apart.
            EW_ImageFormat imgFormat = cfgDICOM.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Bmp;
            string imgFileName = WC_Func.MakeGUID() + "." + imgFormat.ToString().ToLower();
            string imgPath = WC_Func.MakePath(tempFolder, imgFileName);

            // Format, quality and width come from the DICOM settings, so the embedded image can
            // differ from the exported one; only the pixel density comes from the image settings.
            WGC_Image cfgImageToDicom = new()
            {
                Format = imgFormat,
                Quality = cfgDICOM.Quality,
                ResizeWidth = cfgDICOM.ResizeWidth,
                PixelPerMM = cfgImage?.PixelPerMM ?? 6
            };
            WDR_MeasDesign? design = CreateRawDesign(measDoc);
            if (design == null)
            {
                Logger?.LogError("Failed to create DICOM: invalid RAW design");
                return;
            }

            var res = CreateRawImage(imgPath, design, cfgImageToDicom);

            if (res.IsFailed)
            {
                Logger?.LogError("Failed to create DICOM: {Error}", res.ErrorMessage);
                return;
            }

            // The temporary image is deleted right after SetImage and serves only as a hand-off
            // into the DICOM object.
            dicom.SetImage(imgPath, 1);
            File.Delete(imgPath);

            // Remote AE, host and port address the PACS; the local AE is the same value stamped as
            // the source above.
            WD_ConnectionInfo conn = new(cfgDICOM.RemoteAE, cfgDICOM.RemoteHost, cfgDICOM.RemotePort, cfgDICOM.LocalAE);
            DoProcessDicom(dicom, cfgOutput.CreateDICOM, cfgOutput.SendToPACS, cfgDICOM.BackupOnFailure, conn, outputFolder, outputName);
        }
        #endregion

        #region Template Method
        /// <summary>
        /// Receives the whole file, positioned at 0. The stream is disposed once ParseSource
        /// returns, so the document must not keep a reference to it.
        /// </summary>
        protected abstract WME_MeasurementDoc? OnParseRawStream(MemoryStream rawStream);
        /// <summary>
        /// Default layout is the GARTEFEN measurement design; override for other layouts.
        /// </summary>
        protected virtual WDR_MeasDesign OnCreateRawDesign()
        {
            WDR_MeasDesign design = new();
            design.SetMeasurementDesign(EW_MeasurementDesign.GARTEFEN_Default);
            return design;
        }
        #endregion

        #region WDR_MeasDesign
        protected WDR_MeasDesign? CreateRawDesign(WME_MeasurementDoc doc)
        {
            // Each call builds a new design and fills it from the document, so the outputs never
            // share a design. Null comes back only if an override returns null.
            WDR_MeasDesign? design = OnCreateRawDesign();
            if (design != null)
            {
                WDR_MeasDataSource dataSource = new() { Document = doc };
                design.RefreshData(dataSource);
            }
            return design;
        }
        #endregion

        #region Create Raw Image
        static protected WC_Result CreateRawImage(string imagePath, WDR_MeasDesign design, WGC_Image cfgImage)
        {
            // A path that EnsureFilePath rejects fails before any rendering.
            if (!WC_Func.EnsureFilePath(imagePath))
            {
                return WC_Result.Fail("Image path is invalid: " + imagePath);
            }

            // Renders page 0 at PixelPerMM, scales it to ResizeWidth and saves it in the
            // configured format and quality. Both bitmaps are disposed by their using
            // declarations, and any exception becomes a failed result.
            try
            {
                using Bitmap? bitmap = design.RenderPage(0, cfgImage.PixelPerMM);
                using Bitmap? resize = WDR_Util.ResizeBitmap(bitmap, cfgImage.ResizeWidth);

                WDR_Util.BitmapAsImage(resize, imagePath, cfgImage.Format, cfgImage.Quality);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }
        #endregion
    }
}
