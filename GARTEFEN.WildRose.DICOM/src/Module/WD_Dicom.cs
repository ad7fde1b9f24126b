using System;
using System.Linq;
using System.Text.RegularExpressions;
using GARTEFEN.WildRose.WEnum;
using FellowOakDicom;
using FellowOakDicom.Imaging;
using FellowOakDicom.IO.Buffer;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WStructure;
using GARTEFEN.WildRose.DICOM.Entity;
using GARTEFEN.WildRose.DICOM.Entity.Extensions;
using GARTEFEN.WildRose.DICOM.Type;
using GARTEFEN.WildRose.DICOM.Utility;
using GARTEFEN.WildRose.Imaging.Utility;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.DICOM.Module;

/// <summary>
/// .NET implementation of WildRose DICOM module.<para/>
/// Based on fo-dicom, provides common functions for DICOM.<para/>
/// </summary>
public class WD_Dicom
{
    WDU_UID _Uid = new(null);
    DicomDataset? _DataSet;

    /// <summary>
    /// Meta entity for DICOM file metadata
    /// </summary>
    public WDE_Meta          Meta        { get; } = new();
    /// <summary>
    /// Patient entity for DICOM patient information
    /// </summary>
    public WDE_Patient       Patient     { get; } = new();
    /// <summary>
    /// Study entity for DICOM study information
    /// </summary>
    public WDE_Study         Study       { get; } = new();
    /// <summary>
    /// Series entity for DICOM series information
    /// </summary>
    public WDE_Series        Series      { get; } = new();
    /// <summary>
    /// Instance entity for DICOM instance information
    /// </summary>
    public WDE_Instance      Instance    { get; } = new();
    /// <summary>
    /// Modality entity for DICOM modality information
    /// </summary>
    public WDE_Modality      Modality    { get; } = new();

    /// <summary>
    /// SOP Class UID for the DICOM object
    /// </summary>
    public string MediaStorageSOPClassUID       => Instance.SOPClassUID.GetValue();
    /// <summary>
    /// SOP Instance UID for the DICOM object
    /// </summary>
    public string MediaStorageSOPInstanceUID    => Instance.SOPInstanceUID.GetValue();

    /// <summary>
    /// Request timeout in seconds for DICOM C-ECHO and C-STORE requests
    /// </summary>
    public static int RequestTimeoutSeconds { get; set; } = 5;
    /// <summary>
    /// Response timeout in seconds for DICOM C-ECHO and C-STORE requests
    /// </summary>
    public static int ResponseTimeoutSeconds { get; set; } = 10;

    /// <summary>
    /// Clears the current DICOM dataset.
    /// </summary>
    public void Close()
    {
        _DataSet = null;
    }

    /// <summary>
    /// Sets a new UID for the instance, study, and series.
    /// </summary>
    public void SetNewUID()
    {
        // A fresh set of UIDs must be generated before the three values are copied. Otherwise the
        // study, series and instance would reuse the previous identifiers.
        _Uid.NewUID();
        Study.StudyInstanceUID.SetValue  (_Uid.StudyUID);
        Series.SeriesInstanceUID.SetValue(_Uid.SeriesUID);
        Instance.SOPInstanceUID.SetValue (_Uid.InstanceUID);
    }

    void UpdateInstanceNo(int instanceNo)
    {
        Instance.InstanceNumber.SetValue(instanceNo.ToString());
        // The instance UID is derived from the instance number through _Uid, so the same WD_Dicom
        // can produce different instance UIDs per number while the study and series UIDs stay the
        // same.
        Instance.SOPInstanceUID.SetValue(_Uid.GetInstanceUID(instanceNo));
    }

    /// <summary>
    /// Initializes the DICOM dataset.
    /// </summary>
    public void InitializeDataSet(DicomTransferSyntax ts, DicomUID sopClassUID)
    {
        // This replaces any dataset already present, so anything written earlier into _DataSet is
        // lost. SetImage and SetTwelveLeadECG therefore start from an empty dataset each time.
        _DataSet = new(ts);
        if(_DataSet == null)
        {
            throw new InvalidOperationException("Failed to initialize dataset.");
        }

        Instance.SOPClassUID.SetValue(sopClassUID.UID);
        // These meta values are fixed for every file this class creates. SourceAETitle is also the
        // fallback calling AE title in SendDicom.
        Meta.ImplementationClassUID.SetValue("1.2.410.200085");
        Meta.ImplementationVersionName.SetValue("DEXTWD-1.0");
        Meta.SourceAETitle.SetValue("GARTEFEN-SCU");
        Meta.TransferSyntaxUID.SetValue(ts.UID.UID);
    }

    /// <summary>
    /// Creates a new WD_Dicom instance from an existing DICOM file.
    /// </summary>
    /// <param name="dicomPath">The path to the DICOM file.</param>
    public static WD_Dicom FromDicom(string dicomPath)
    {
        WD_Dicom dicom = new();
        // Opening the file with the default read option means large elements may be read lazily
        // from the file rather than loaded fully here.
        DicomFile dicomFile = DicomFile.Open(dicomPath, FileReadOption.Default, 0);

        dicom._DataSet = dicomFile.Dataset;
        dicom.Meta.     ReadFoDicom(dicomFile.FileMetaInfo);
        dicom.Patient.  ReadFoDicom(dicom._DataSet);
        dicom.Study.    ReadFoDicom(dicom._DataSet);
        dicom.Series.   ReadFoDicom(dicom._DataSet);
        dicom.Instance. ReadFoDicom(dicom._DataSet);
        dicom.Modality. ReadFoDicom(dicom._DataSet);
        return dicom;
    }

    /// <summary>
    /// Creates a new WD_Dicom instance from an existing MedicalDocument.
    /// </summary>
    /// <param name="doc">The MedicalDocument to create the DICOM from.</param>
    public static WD_Dicom NewDocument(WME_MedicalDoc doc)
    {
        WD_Dicom dicom = new();
        dicom.Patient. ReadDocument(doc);
        dicom.Study.   ReadDocument(doc);
        dicom.Series.  ReadDocument(doc);
        dicom.Instance.ReadDocument(doc);
        dicom.Modality.ReadDocument(doc);

        dicom.SetNewUID();
        return dicom;
    }

    /// <summary>
    /// Creates a new WD_Dicom instance for a secondary capture image.
    /// </summary>
    /// <param name="doc">The MedicalDocument to create the DICOM from.</param>
    /// <param name="imagePath">The path to the image file in JPEG or BMP format.</param>
    public static WD_Dicom NewSecondaryCapture(WME_MedicalDoc doc, string imagePath)
    {
        WD_Dicom dicom = NewDocument(doc)
            ?? throw new InvalidOperationException("An unknown exception occurred.");

        dicom.SetImage(imagePath, 1);
        return dicom;
    }

    /// <summary>
    /// Creates a new WD_Dicom instance for a 12-lead ECG waveform.
    /// </summary>
    /// <param name="ecgDoc">The ECG document to create the DICOM from.</param>
    public static WD_Dicom NewTwelveLeadECGWaveform(WME_ECGDoc ecgDoc)
    {
        WD_Dicom dicom = NewDocument(ecgDoc)
            ?? throw new InvalidOperationException("An unknown exception occurred.");

        dicom.SetTwelveLeadECG(ecgDoc, 1);
        return dicom;
    }

    /// <summary>
    /// Sets the image data for the DICOM dataset from a JPEG or BMP file.
    /// </summary>
    /// <param name="imagePath">The path to the image file in JPEG or BMP format.</param>
    public void SetImage(string imagePath, int instacneNo)
    {
        bool swapBytes = false;
        SW_ImageHeader imageInfo;
        byte[] pixelData;
        // The pixel bytes are passed on unchanged as a single frame. For JPEG they are expected to
        // be the encoded stream matching the transfer syntax chosen below, and for BMP raw pixels.
        WIMU_Util.LoadDicomImage(imagePath, swapBytes, out imageInfo, out pixelData);

        PhotometricInterpretation pi;
        switch (imageInfo.Type)
        {
            case EW_ImageFormat.Jpg: InitializeJpeg(imageInfo, out pi); break;
            case EW_ImageFormat.Bmp:  InitializeBmp (imageInfo, out pi); break;
            default: throw new NotSupportedException("Unsupported or corrupted image.");
        }

        if (_DataSet == null)
        {
            throw new InvalidOperationException("Failed to initialize dataset.");
        }

        // The dataset must already exist because InitializeJpeg/InitializeBmp created it with the
        // transfer syntax. Creating the pixel data object earlier would bind it to no dataset.
        DicomPixelData pixelDataElement = DicomPixelData.Create(_DataSet, true);
        pixelDataElement.NumberOfFrames     = 1;
        // Height and width are cast to ushort, so dimensions above 65535 wrap silently.
        pixelDataElement.Height             = (ushort)imageInfo.Height;
        pixelDataElement.Width              = (ushort)imageInfo.Width;
        pixelDataElement.PhotometricInterpretation = pi;
        pixelDataElement.AddFrame(new MemoryByteBuffer(pixelData));

        UpdateInstanceNo(instacneNo);
    }

    void InitializeJpeg(SW_ImageHeader info, out PhotometricInterpretation pi)
    {
        if (info.SamplesPerPixel is not (1 or 3))
        {
            throw new NotSupportedException($"Unsupported JPEG components: {info.SamplesPerPixel}");
        }

        // SOF marker 0xC3 is the lossless JPEG process, which maps to the Process 14
        // selection-value-1 syntax and is flagged as not lossy. Every other marker goes down the
        // lossy baseline/extended path.
        if (info.JpegSofType == EW_JpegSofType.Lossless)
        {
            InitializeDataSet(DicomTransferSyntax.JPEGProcess14SV1, DicomUID.SecondaryCaptureImageStorage);

            pi = (info.SamplesPerPixel == 1) ? PhotometricInterpretation.Monochrome2 : PhotometricInterpretation.Rgb;

            // Set loss-less image
            _DataSet.AddOrUpdate(DicomTag.LossyImageCompression, "00");
        }
        else
        {
            // Only 8-bit (Process 1) and 12-bit (Process 2/4) precisions are accepted on the lossy
            // path. Any other precision throws before a PhotometricInterpretation is chosen.
            if      (info.BitsPerSample == 12) InitializeDataSet(DicomTransferSyntax.JPEGProcess2_4, DicomUID.SecondaryCaptureImageStorage);
            else if (info.BitsPerSample ==  8) InitializeDataSet(DicomTransferSyntax.JPEGProcess1,   DicomUID.SecondaryCaptureImageStorage);
            else
            {
                throw new NotSupportedException($"Unsupported JPEG precision: {info.BitsPerSample}bit");
            }

            // Unknown chroma layouts fall back to YBR_FULL_422.
            pi = info.JpegChroma switch
            {
                EW_JpegChroma.Gray         => PhotometricInterpretation.Monochrome2,
                EW_JpegChroma.Chroma444    => PhotometricInterpretation.YbrFull,
                EW_JpegChroma.Chroma422    => PhotometricInterpretation.YbrFull422,
                // 4:2:0 JPEG is YBR_FULL_422 as well: YBR_PARTIAL_420 is for MPEG only, and viewers reject it here.
                EW_JpegChroma.Chroma420    => PhotometricInterpretation.YbrFull422,
                _                          => PhotometricInterpretation.YbrFull422
            };

            // Set lossy image compression to true and specify ISO_10918_1
            _DataSet.AddOrUpdate(DicomTag.LossyImageCompression, "01");
            _DataSet.AddOrUpdate(DicomTag.LossyImageCompressionMethod, "ISO_10918_1");
        }

        _DataSet.AddOrUpdate(DicomTag.SamplesPerPixel, (ushort)info.SamplesPerPixel);
        _DataSet.AddOrUpdate(DicomTag.BitsAllocated,   (ushort)(info.BitsPerSample > 8 ? 16 : 8));
        _DataSet.AddOrUpdate(DicomTag.BitsStored,      (ushort)info.BitsPerSample);
        // HighBit is one less than the bit count. For example, 8 bits gives 7 and 12 bits gives
        // 11, with BitsAllocated rounded up to 8 or 16.
        _DataSet.AddOrUpdate(DicomTag.HighBit,         (ushort)(info.BitsPerSample - 1));
        _DataSet.AddOrUpdate(DicomTag.PixelRepresentation, (ushort)0); // 0: unsigned
    }

    void InitializeBmp(SW_ImageHeader info, out PhotometricInterpretation pi)
    {
        InitializeDataSet(DicomTransferSyntax.ExplicitVRLittleEndian, DicomUID.SecondaryCaptureImageStorage);
        _DataSet.AddOrUpdate(DicomTag.SamplesPerPixel, (ushort)info.SamplesPerPixel);
        _DataSet.AddOrUpdate(DicomTag.BitsAllocated,   (ushort)info.BitsPerSample);
        _DataSet.AddOrUpdate(DicomTag.BitsStored,      (ushort)info.BitsPerSample);
        _DataSet.AddOrUpdate(DicomTag.HighBit,         (ushort)(info.BitsPerSample - 1));
        _DataSet.AddOrUpdate(DicomTag.PixelRepresentation, (ushort)0); // 0: unsigned

        if (info.SamplesPerPixel == 3)
        {
            // PlanarConfiguration 0 means samples are interleaved per pixel (R,G,B,R,G,B), and it
            // is written only for 3-sample images, where the tag applies.
            _DataSet.AddOrUpdate(DicomTag.PlanarConfiguration, (ushort)0); // 0: Pixel format
        }

        // Set lossless (no lossy compression)
        _DataSet.AddOrUpdate(DicomTag.LossyImageCompression, "00");

        // Any sample count other than 1 is labelled RGB, because this path does not check for 3.
        pi = (info.SamplesPerPixel == 1) ? PhotometricInterpretation.Monochrome2 : PhotometricInterpretation.Rgb;
    }

    /// <summary>
    /// Sets the 12-lead ECG waveform data for the DICOM dataset.
    /// </summary>
    /// <param name="ecgDoc">The ECG document to set in the DICOM dataset.</param>
    /// <param name="instanceNo">The instance number to set for the DICOM dataset.</param>
    public void SetTwelveLeadECG(WME_ECGDoc ecgDoc, int instanceNo)
    {
        const EW_CodeSystem codeSystem = EW_CodeSystem.MDC;

        InitializeDataSet(DicomTransferSyntax.ExplicitVRLittleEndian, DicomUID.TwelveLeadECGWaveformStorage);
        if (_DataSet == null)
        {
            throw new InvalidOperationException("Failed to initialize dataset.");
        }

        // Acquisition context (ECG interpretation)
        WD_Entity<WDT_SQ> contextSeqEntity = WD_EntityFactory.CreateSequence(DicomTag.AcquisitionContextSequence);
        WD_SQItem context = contextSeqEntity.Value.AddNewItem(null);
        context.AddEntity(new WD_Entity<WDT_CS>(DicomTag.ValueType, "CODE"));
        context .AddCodeSystemEntities(codeSystem);
        contextSeqEntity.WriteFoDicom(_DataSet);

        // Add waveform annotations
        // The top-level annotations apply to all channels
        // The second-level annotations apply specifically to individual channel groups
        // Annotate group 1 separately in the DICOM viewer
        WD_Entity<WDT_SQ> annotationSeqEntity = WD_EntityFactory.CreateSequence(DicomTag.WaveformAnnotationSequence);
        // Diagnosis lines go in annotation group 0, which references all channels. The second
        // tuple element is ignored.
        foreach ((string? diagText, string? _) in ecgDoc.GetDiagnosis())
        {
            WD_SQItem item = annotationSeqEntity.Value.AddNewItem(null);
            item.AddEntity(new WD_Entity<WDT_ST>(DicomTag.UnformattedTextValue, diagText));
            item.AddEntity(new WD_Entity<WDT_US>(DicomTag.ReferencedWaveformChannels, "0\\0")); // Group 0, all channels
            item.AddEntity(new WD_Entity<WDT_US>(DicomTag.AnnotationGroupNumber, "0"));
        }

        // One group 1 annotation item is written for every value of EW_ECGAnnType, so adding an
        // enum member adds an annotation to every ECG file.
        foreach (EW_ECGAnnType type in Enum.GetValues(typeof(EW_ECGAnnType)))
        {
            WD_SQItem item = annotationSeqEntity.Value.AddNewItem(null);
            item.AddECGFeatureEntities(codeSystem, type, ecgDoc.GetAnnotationValue(type));
            item.AddEntity(new WD_Entity<WDT_US>(DicomTag.ReferencedWaveformChannels, "1\\0")); // Group 1, all channels
            item.AddEntity(new WD_Entity<WDT_US>(DicomTag.AnnotationGroupNumber, "1"));
        }

        annotationSeqEntity.WriteFoDicom(_DataSet);

        // Add waveform sequence
        WD_Entity<WDT_SQ> seqEntity = WD_EntityFactory.CreateSequence(DicomTag.WaveformSequence);
        WD_SQItem wave = seqEntity.Value.AddNewItem(null);
        wave.AddEntity(new WD_Entity<WDT_DS>(DicomTag.MultiplexGroupTimeOffset, "0"));   // ms
        wave.AddEntity(new WD_Entity<WDT_DS>(DicomTag.TriggerTimeOffset,        "0"));   // ms
        wave.AddEntity(new WD_Entity<WDT_CS>(DicomTag.WaveformOriginality, "ORIGINAL"));
        wave.AddEntity(new WD_Entity<WDT_US>(DicomTag.NumberOfWaveformChannels, ecgDoc.ECGData.Leads.Count.ToString()));
        wave.AddEntity(new WD_Entity<WDT_UL>(DicomTag.NumberOfWaveformSamples,  ecgDoc.ECGData.SampleCount.ToString()));
        // The sampling rate, sample count and lead count are written using the current culture's
        // ToString. The DS/US/UL values expect plain ASCII digits.
        wave.AddEntity(new WD_Entity<WDT_DS>(DicomTag.SamplingFrequency,        ecgDoc.ECGData.SamplingRate.ToString()));
        wave.AddEntity(new WD_Entity<WDT_SH>(DicomTag.MultiplexGroupLabel,      "RHYTHM"));

        // Channel definition sequence (SQ) 
        WD_Entity<WDT_SQ> chDefSeq = wave.AddSequenceEntity(DicomTag.ChannelDefinitionSequence);
        foreach (WME_ECGWave lead in ecgDoc.ECGData.Leads)
        {
            WD_SQItem ch = chDefSeq.Value.AddNewItem(null);

            // (003A,0208) Channel Source — wrap with lead code
            ch.AddECGChannelEntity(codeSystem, lead.Lead);

            // (003A,0210) Channel Sensitivity (DS, uV)
            // Value is the document's amplitude: 1 unit of the signal equals that many uV
            ch.Entities.Add(new WD_Entity<WDT_DS>(DicomTag.ChannelSensitivity, ecgDoc.ECGData.Amplitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            ch.AddUnitSequenceEntity(DicomTag.ChannelSensitivityUnitsSequence, EW_UCUMUnit.uV);

            // (003A,021A) Waveform Bits Stored
            ch.Entities.Add(new WD_Entity<WDT_US>(DicomTag.WaveformBitsStored, "16"));

            // (003A,0214) Channel Sensitivity Correction Factor（DS)
            ch.Entities.Add(new WD_Entity<WDT_DS>(DicomTag.ChannelSensitivityCorrectionFactor, "1"));

            // (003A,0215) Channel Baseline（DS)
            ch.Entities.Add(new WD_Entity<WDT_DS>(DicomTag.ChannelBaseline, "0"));

            // (003A,0216) Channel Sample Skew
            ch.Entities.Add(new WD_Entity<WDT_DS>(DicomTag.ChannelSampleSkew, "0"));
        }

        seqEntity.WriteFoDicom(_DataSet);

        // Fill WaveformData (Other Word String, SS)
        ushort[]? ssData = InterleaveWave_SS(ecgDoc.ECGData);
        if (ssData != null)
        {
            // The waveform attributes are added to the first item of the sequence already written,
            // because the entity layer above only wrote the descriptive tags. WaveformSequence
            // must therefore be written before this step.
            DicomDataset wfSeq = _DataSet.GetSequence(DicomTag.WaveformSequence).Items[0];
            wfSeq.AddOrUpdate(DicomTag.WaveformSampleInterpretation, "SS");
            wfSeq.AddOrUpdate(DicomTag.WaveformBitsAllocated, (ushort)16);
            wfSeq.AddOrUpdate(new DicomOtherWord(DicomTag.WaveformPaddingValue, new ushort[]{ 0 }));
            wfSeq.AddOrUpdate(new DicomOtherWord(DicomTag.WaveformData, ssData));
        }

        // This runs last, after InitializeDataSet, because it overwrites the SOPInstanceUID that
        // NewDocument produced with one derived from the instance number.
        UpdateInstanceNo(instanceNo);
    }

    static ushort[]? InterleaveWave_SS(WME_ECGData ecg)
    {
        int ch = ecg.LeadCount;
        int n  = ecg.SampleCount;
        // With no leads or no samples this returns an empty array, not null, so the caller still
        // writes the SS waveform attributes with empty WaveformData.
        if (ch == 0 || n == 0) return Array.Empty<ushort>(); // Empty

        short[][] mats = new short[ch][];
        for (int i = 0; i < ch; i++)
        {
            short[] row = ecg.Leads[i].WaveData;
            if (row != null && row.Length == n)
            {
                mats[i] = row;
            }
            else
            {
                // A lead that is null or has a different length from SampleCount is padded with
                // zeros or truncated to n samples, so every channel has exactly n entries and the
                // interleaved layout stays aligned.
                mats[i] = new short[n];
                if (row != null) Array.Copy(row, 0, mats[i], 0, Math.Min(row.Length, n));
            }
        }

        // The buffer size is ch * n. A long recording with many leads can exceed the int range
        // here, because the product is computed before the allocation.
        ushort[] interleaved = new ushort[ch * n];
        for (int i = 0; i < ch; i++)
        {
            int o = i;
            short[] src = mats[i];
            for (int s = 0; s < n; s++)
            {
                // Interleaves channel-major order (all leads for sample 0, then sample 1, ...).
                // Each lead i fills slots i, i+ch, i+2ch. Example: 3 leads, 2 samples gives L0s0
                // L1s0 L2s0 L0s1 L1s1 L2s1. The cast keeps the two's-complement bits, so -1 is
                // stored as 0xFFFF and read back as signed through the "SS" interpretation.
                interleaved[o] = unchecked((ushort)src[s]);
                o += ch;
            }
        }

        return interleaved;
    }

    /// <summary>
    /// Saves the DICOM dataset to a file.
    /// </summary>
    /// <param name="dicomPath">The path where the DICOM file will be saved.</param>
    public void ToDicom(string dicomPath)
    {
        UpdateDataSet();

        // UpdateDataSet must run first. It throws when no dataset exists and pushes the entity
        // values into _DataSet before the file is built.
        DicomFile dicomFile = new(_DataSet);
        dicomFile.FileMetaInfo.AddIfNotEmpty(DicomTag.MediaStorageSOPClassUID,    MediaStorageSOPClassUID);
        dicomFile.FileMetaInfo.AddIfNotEmpty(DicomTag.MediaStorageSOPInstanceUID, MediaStorageSOPInstanceUID);
        Meta.WriteFoDicom(dicomFile.FileMetaInfo);
        dicomFile.Save(dicomPath, null);
    }

    /// <summary>
    /// Sends the DICOM dataset to a DICOM SCP.
    /// </summary>
    /// <param name="sendInfo">The connection information for the DICOM SCP.</param>
    public void SendDicom(WD_ConnectionInfo sendInfo)
    {
        UpdateDataSet();

        DicomFile dicomFile = new(_DataSet);
        dicomFile.FileMetaInfo.AddIfNotEmpty(DicomTag.MediaStorageSOPClassUID,    MediaStorageSOPClassUID);
        dicomFile.FileMetaInfo.AddIfNotEmpty(DicomTag.MediaStorageSOPInstanceUID, MediaStorageSOPInstanceUID);
        Meta.WriteFoDicom(dicomFile.FileMetaInfo);

        // An empty local AE title falls back to the SourceAETitle from the meta entity.
        sendInfo.LocalAE = sendInfo.LocalAE.EnsureString(Meta.SourceAETitle.GetValue());
        // The encapsulated flag comes from the dataset's transfer syntax, so JPEG datasets are
        // sent as compressed and BMP/ECG as uncompressed.
        bool isEncapsulated = _DataSet.InternalTransferSyntax.IsEncapsulated;
        WD_DicomSCU.Send(sendInfo, dicomFile, isEncapsulated);
    }

    /// <summary>
    /// Sends the DICOM dataset to a DICOM SCP and returns a result object indicating success or failure.
    /// </summary>
    /// <param name="sendInfo">The connection information for the DICOM SCP.</param>
    /// <returns>A result object containing the send operation result.</returns>
    public WC_Result TrySendDicom(WD_ConnectionInfo sendInfo)
    {
        try
        {
            SendDicom(sendInfo);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            // Every exception, including a missing dataset or a network timeout, is returned as a
            // failed result rather than thrown.
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// Updates the DICOM dataset with the entity information.
    /// </summary>
    void UpdateDataSet()
    {
        if (_DataSet == null)
        {
            throw new InvalidOperationException("Initialize dataset first.");
        }

        Patient.WriteFoDicom(_DataSet);
        Study.  WriteFoDicom(_DataSet);
        Series. WriteFoDicom(_DataSet);
        Instance.WriteFoDicom(_DataSet);
        // The flag is true only for 12-lead ECG datasets, so the modality entity writes
        // ECG-specific values only for those files.
        Modality.WriteFoDicom(_DataSet, MediaStorageSOPClassUID == DicomUID.TwelveLeadECGWaveformStorage.UID);
    }
}
