/*
 * Connects a worklist client to a PACS over DICOM. GetOrderList turns search parameters into a
 * worklist filter, queries the C-FIND node and maps each returned item to an order. UploadTest
 * loads a test document and stamps it with the order's patient and prescription data and the
 * test's study. It then sends the test as numbered DICOM instances to the store node: first a
 * rendering or waveform of the document, then each attached image file. A single WD_Dicom object
 * is reused for every instance, and every send goes through SendDicom, which can write a failed
 * dataset to a backup folder.
 */
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.Drawing.ECG.Container;
using GARTEFEN.WildRose.Drawing.Measurement.Container;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.Windows.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using RENROTEC.Share;
using RENROTEC.Worklist.Datum;
using RENROTEC.Worklist.Interface;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;

namespace RENROTEC.Worklist.Pacs
{
    public class DMW_PacsCommunicator : IDMW_Communicator
    {
        public DMW_PacsCommunicator(ILogger logger)
        {
            // Config starts as a fresh default instance; callers can replace it through the
            // setter, and every query and upload reads it at call time.
            Config = new DMW_PacsConfig();
            Logger = logger;
        }

        public DMW_PacsConfig Config { get; set; }
        public ILogger? Logger { get; set; }

        public List<DMW_OrderItem> GetOrderList(DMW_SearchParam param)
        {
            var filter = Param2Filter(param);
            var list = WD_DicomSCU.Find(CreateConnInfo_FIND(Config), filter);
            // A null result and an empty result both end in the empty list below, so callers never
            // receive null.
            if (list?.Count > 0)
            {
                var l = new List<DMW_OrderItem>();
                foreach (var mwl in list)
                {
                    DMW_OrderItem? order = MWL2Order(mwl);
                    if (order != null)
                    {
                        l.Add(order);
                    }
                }
                return l;
            }

            return new List<DMW_OrderItem>();
        }

        public WC_Result UploadTest(DMW_OrderItem order, DMW_ExamItem test, List<DMW_Instance> instanceList)
        {
            // order.Prescription is dereferenced here, so order must be non-null before anything
            // is loaded.
            Logger?.LogInformation("Start uploading test to PACS: {Accession}", order.Prescription.AccessionNumber);

            var loadRet = GARTEFEN.WildRose.Medical.Document.WME_DocFactory.LoadDocument(test.DocPath, out var doc);
            if (loadRet.IsFailed || doc == null)
            {
                return ReturnFail("Failed to load test document.");
            }

            // Must run before WD_Dicom.NewDocument, which builds the dataset from doc, so the
            // order's patient and prescription data are already in place.
            UpdateDocument(doc, order, test);

            var sendInfo = CreateConnInfo_STORE(Config);
            var dicom = GARTEFEN.WildRose.DICOM.Module.WD_Dicom.NewDocument(doc);
            if (dicom == null)
            {
                return ReturnFail("Failed to create DICOM document.");
            }

            // These values stay set on the shared dicom object for every instance sent below.
            dicom.Meta.SourceAETitle.SetValue(Config.StationName);
            dicom.Modality.Modality.SetValue("SC");

            // instNo is post-incremented at each send. For an ECG document with two existing image
            // files, the instances are numbered 1, 2 and 3. If instNo is still 1 after the switch,
            // no document instance was sent, because the type matched neither case.
            var instNo = 1;
            switch (doc.ClassDocType)
            {
                case EWME_DocumentType.Measurement:
                    {
                        var measureRet = SendMeasurement(sendInfo, dicom, doc, instNo++);
                        if (measureRet.IsFailed)
                        {
                            return measureRet;
                        }
                        break;
                    }
                case EWME_DocumentType.ECG:
                    {
                        WC_Result ecgRet;
                        if (Config.DicomECG)
                        {
                            // Only the waveform send uses the ECG modality; the rendered-image
                            // path keeps SC.
                            dicom.Modality.Modality.SetValue("ECG");
                            ecgRet = SendECG(sendInfo, dicom, doc, instNo++);
                        }
                        else
                        {
                            ecgRet = SendECGImage(sendInfo, dicom, doc, instNo++);
                        }

                        if (ecgRet.IsFailed)
                        {
                            return ecgRet;
                        }
                        break;
                    }
            }

            // Resets the modality after an ECG waveform so that the attached images go out as SC.
            dicom.Modality.Modality.SetValue("SC");
            // An upload with no extra images succeeds only if the document itself produced an
            // instance.
            if (instanceList == null || instanceList.Count == 0)
            {
                if (instNo == 1)
                {
                    return ReturnFail("No instance to upload.");
                }
                else
                {
                    return WC_Result.Ok();
                }
            }

            foreach (var inst in instanceList)
            {
                // A missing file is skipped without using up an instance number, so the numbers
                // stay consecutive.
                if (!File.Exists(inst.FilePath))
                {
                    Logger?.LogWarning("Skip missing source file: {File}", inst.FilePath);
                    continue;
                }
                // The first failed image ends the upload, and instances already sent stay on the
                // PACS.
                var imageRet = SendImage(sendInfo, dicom, instNo++, inst.FilePath);
                if (imageRet.IsFailed)
                {
                    return imageRet;
                }
            }

            return WC_Result.Ok();
        }

        /// <summary>
        /// Always reports success without touching the order or the test.
        /// </summary>
        public WC_Result MatchOrder(DMW_OrderItem order, DMW_ExamItem test)
        {
            return WC_Result.Ok();
        }

        private static WD_MWLItem Param2Filter(DMW_SearchParam param)
        {
            var filter = new WD_MWLItem();
            var start = param.StartDate;
            var end = param.EndDate;
            WC_Func.SwapRange(ref start, ref end);

            filter.StartDate = start;
            filter.EndDate = end;

            // Blank or whitespace-only text fields stay unset on the filter, while gender is
            // copied as is.
            if (!string.IsNullOrWhiteSpace(param.PatientID))
            {
                filter.PatientID = param.PatientID;
            }

            if (!string.IsNullOrWhiteSpace(param.PatientName))
            {
                filter.PatientName = param.PatientName;
            }

            filter.PatientGender = param.PatientGender;

            if (!string.IsNullOrWhiteSpace(param.AccessionNumber))
            {
                filter.AccessionNo = param.AccessionNumber;
            }

            if (!string.IsNullOrWhiteSpace(param.TestDevice))
            {
                filter.Modality = param.TestDevice;
            }

            return filter;
        }

        private static DMW_OrderItem? MWL2Order(WD_MWLItem mwl)
        {
            var result = new DMW_OrderItem();
            result.ReceptionDate = mwl.StartDate;
            // ReceptionDate keeps a null start date, but RequestDate falls back to the current
            // time.
            result.Prescription.RequestDate = mwl.StartDate ?? DateTime.Now;

            result.Patient.Id = mwl.PatientID;
            result.Patient.Gender = mwl.PatientGender;
            result.Patient.BirthDay = mwl.PatinetDOB;

            result.Prescription.AccessionNumber = mwl.AccessionNo;
            result.Prescription.RequestDepartment.Code = mwl.RequestDepartment;
            result.Prescription.Prescription.Code = mwl.ProcedureID;

            // If the name cannot be parsed as a DICOM person name, the whole raw string is put
            // into FirstName.
            var retName = WD_Type<WDT_PN>.Create(mwl.PatientName, out var name);
            if (retName.IsFailed || name == null)
            {
                result.Patient.Name.FirstName = mwl.PatientName;
            }
            else
            {
                result.Patient.Name.FirstName = name.FirstName;
                result.Patient.Name.MiddleName = name.MiddleName;
                result.Patient.Name.LastName = name.LastName;
                result.Patient.Name.Prefix = name.Prefix;
                result.Patient.Name.Suffix = name.Suffix;
            }

            return result;
        }

        private static void UpdateDocument(WME_MedicalDoc doc, DMW_OrderItem order, DMW_ExamItem test)
        {
            // Overwrites the document's patient and prescription with the order's and its study
            // with the test's, then empties the copied study's instance list.
            doc.Patient.DeepCopy(order.Patient);
            doc.Prescription.DeepCopy(order.Prescription);
            doc.Study.DeepCopy(test.Study);
            doc.Study.Instances.Clear();
        }

        private WC_Result SendMeasurement(WD_ConnectionInfo sendInfo, WD_Dicom dicom, WME_MedicalDoc doc, int instNo)
        {
            if (doc is not WME_MeasurementDoc measDoc)
            {
                return ReturnFail("Invalid document type for measurement.");
            }

            var draw = new WDR_MeasDesign();
            var dataSource = new WDR_MeasDataSource();
            dataSource.Document = measDoc;
            // The layout is fixed to the default measurement design; only the format, width and
            // quality come from Config.
            draw.SetMeasurementDesign(EW_MeasurementDesign.GARTEFEN_Default);
            draw.RefreshData(dataSource);

            // Compression selects JPEG, otherwise PNG. The image goes to a randomly named temp
            // file, which SetImage reads and which is deleted before sending.
            var format = Config.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Png;
            var fname = WC_Func.GetRandomName(format.ToExtension());
            var tempPath = WC_Func.MakePath(WIN_Folder.GetDefaultTempFolder(true), fname);
            // Only page 0 is rendered, so a multi-page measurement report yields one instance.
            using var bitmap = draw.RenderPage(0, 6);
            using var newBitmap = bitmap.ResizeBitmap(Config.ResizeWidth);
            newBitmap.BitmapAsImage(tempPath, format, Config.Quality);
            dicom.SetImage(tempPath, instNo);
            File.Delete(tempPath);
            return SendDicom(sendInfo, dicom);
        }

        private WC_Result SendECG(WD_ConnectionInfo sendInfo, WD_Dicom dicom, WME_MedicalDoc doc, int instNo)
        {
            if (doc is not WME_ECGDoc ecgDoc)
            {
                return ReturnFail("Invalid document type for ECG.");
            }

            // Sends the document as waveform data instead of a rendered image.
            dicom.SetTwelveLeadECG(ecgDoc, instNo);
            return SendDicom(sendInfo, dicom);
        }

        private WC_Result SendECGImage(WD_ConnectionInfo sendInfo, WD_Dicom dicom, WME_MedicalDoc doc, int instNo)
        {
            if (doc is not WME_ECGDoc ecgDoc)
            {
                return ReturnFail("Invalid document type for ECG.");
            }

            var draw = new WDR_ECGDesign();
            var dataSource = new WDR_ECGDataSource();
            dataSource.Document = ecgDoc;
            // The display settings are fixed here: speed, separate limb and chest gains, and the
            // design used for the rendered page.
            dataSource.DisplayInfo.Speed = EW_ECGSpeed.Speed50;
            dataSource.DisplayInfo.LimbGain = EW_ECGGain.Gain2d5;
            dataSource.DisplayInfo.ChestGain = EW_ECGGain.Gain5;
            draw.SetECGDesign(EW_ECGDesign.GARTEFEN_3Ch1Rh);
            draw.RefreshData(dataSource);

            var format = Config.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Png;
            var fname = WC_Func.GetRandomName(format.ToExtension());
            var tempPath = WC_Func.MakePath(WIN_Folder.GetDefaultTempFolder(true), fname);
            using var bitmap = draw.RenderPage(0, 6);
            using var newBitmap = bitmap.ResizeBitmap(Config.ResizeWidth);
            newBitmap.BitmapAsImage(tempPath, format, Config.Quality);
            dicom.SetImage(tempPath, instNo);
            File.Delete(tempPath);
            return SendDicom(sendInfo, dicom);
        }

        private WC_Result SendImage(WD_ConnectionInfo sendInfo, WD_Dicom dicom, int instNo, string filePath)
        {
            var format = Config.Compression ? EW_ImageFormat.Jpg : EW_ImageFormat.Png;
            var fname = WC_Func.GetRandomName(format.ToExtension());
            var tempPath = WC_Func.MakePath(WIN_Folder.GetDefaultTempFolder(true), fname);

            // ConvertImage re-encodes the source file with Config's quality and resize width into
            // the temp path; the source file is left unchanged.
            var retSave = WIN_Func.ConvertImage(filePath, format, Config.Quality, Config.ResizeWidth, tempPath);
            if (retSave.IsFailed)
            {
                return ReturnFail("Failed to create temporary image: " + retSave.ErrorMessage);
            }

            dicom.SetImage(tempPath, instNo);
            File.Delete(tempPath);
            return SendDicom(sendInfo, dicom);
        }

        private WC_Result SendDicom(WD_ConnectionInfo sendInfo, WD_Dicom dicom)
        {
            var sendRet = dicom.TrySendDicom(sendInfo);
            if (sendRet.IsFailed)
            {
                Logger?.LogError("Failed to send DICOM to PACS: {Error}", sendRet.ErrorMessage);
                // The backup is written after a failed send only. Even when the backup succeeds,
                // the original send failure is returned. A failure to create the backup folder
                // replaces it with its own error.
                if (Config.BackupOnFailure)
                {
                    string folder = GetDicomBackupFolder();
                    if (!WC_Func.EnsureFolderPath(folder))
                    {
                        return ReturnFail("Failed to create backup folder: " + folder);
                    }

                    // The file is named after the instance UID, so resending the same instance
                    // overwrites its earlier backup.
                    string fname = dicom.MediaStorageSOPInstanceUID + ".dcm";
                    string fpath = WC_Func.MakePath(folder, dicom.MediaStorageSOPInstanceUID + ".dcm");
                    dicom.ToDicom(fpath);
                    Logger?.LogInformation("Back up failed DICOM file: DCM_BACKUP\\{Name}", fname);
                }
                return sendRet;
            }

            Logger?.LogInformation("DICOM sent successfully to PACS: {AE}", sendInfo.RemoteAE);
            return WC_Result.Ok();
        }

        private static WD_ConnectionInfo CreateConnInfo_FIND(DMW_PacsConfig config)
        {
            return CreateConnInfo(config.C_FIND, config.StationName);
        }

        private static WD_ConnectionInfo CreateConnInfo_STORE(DMW_PacsConfig config)
        {
            // With UseSameAsCFIND set, uploads go to the C-FIND node and C_STORE is ignored.
            return CreateConnInfo(config.UseSameAsCFIND ? config.C_FIND : config.C_STORE, config.StationName);
        }

        private static WD_ConnectionInfo CreateConnInfo(DMW_PacsInfo remoteInfo, string localAE)
        {
            // The local AE is always the station name, whichever remote node is used.
            return new WD_ConnectionInfo()
            {
                RemoteAE = remoteInfo.AETitle,
                RemoteHost = remoteInfo.HostName,
                RemotePort = remoteInfo.PortNo,
                LocalAE = localAE
            };
        }

        /// <summary>
        /// Every failure built here is logged once as an error before it is returned.
        /// </summary>
        private WC_Result ReturnFail(string error)
        {
            Logger?.LogError("{Error}", error);
            return WC_Result.Fail(error);
        }

        protected static string GetDicomBackupFolder()
        {
            // WGM_Global.BackupRootFolder is used when it is a valid path; otherwise the default
            // backup folder becomes the root.
            string root = WGM_Global.BackupRootFolder;
            if (!WC_Func.IsValidPath(root, false))
            {
                root = WIN_Folder.GetDefaultBackupFolder(false);
            }

            return DM_Convension.GetDicomBackupFolder(root, false);
        }
    }
}
