using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Share;
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.Gateway.Parser;

/// <summary>
/// WildRose Gateway parser module.
/// </summary>
/// <typeparam name="TSource">Source data type.</typeparam>
public abstract class WGP_Parser<TSource> : WC_ParameterizedThread<WGC_ConfigContainer>, IWG_Parser
    where TSource : class
{
    #region [Field]

    private readonly object _SourceLock = new();

    #endregion


    #region [Property]

    /// <summary>
    /// Backup sub-folder in root backup folder. If null, root directory will be used.
    /// </summary>
    public string? BackupSubFolder { get; set; }

    /// <summary>
    /// Configuration container.
    /// </summary>
    public WGC_ConfigContainer ConfigContainer { get; private set; } = new();

    /// <summary>
    /// Output source container. User can use it to control output folder.
    /// </summary>
    protected List<TSource> _Sources = new();

    /// <summary>
    /// Basic configuration.
    /// </summary>
    protected WGC_Basic? BasicConfig;

    /// <summary>
    /// Document meta-information configuration.
    /// </summary>
    protected WGC_Meta MetaConfig = new();

    /// <summary>
    /// Output configuration.
    /// </summary>
    protected WGC_Output OutputConfig = new();

    /// <summary>
    /// Image configuration.
    /// </summary>
    protected WGC_Image ImageConfig = new();

    /// <summary>
    /// PACS configuration.
    /// </summary>
    protected WGC_DICOM PACSConfig = new();

    #endregion


    #region [Initialization]

    /// <summary>
    /// Initialize a new <see cref="WGP_Parser{TSource}"/> instance.
    /// </summary>
    /// <param name="logger"></param>
    public WGP_Parser(ILogger logger) : base(logger)
    {
        // This is a virtual call in the base constructor. An override runs before the derived
        // constructor body, so it must not depend on fields that body sets.
        RefreshConfigContainer();
    }

    #endregion


    #region [Abstract]

    /// <summary>
    /// Parse source into medical document.
    /// </summary>
    /// <param name="source">Source data.</param>
    /// <param name="configs">Configurations.</param>
    /// <returns>Parsed document or null.</returns>
    protected abstract WME_MedicalDoc? ParseSource(TSource source, WGC_ConfigContainer configs);

    /// <summary>
    /// Create image output.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputFolder">Output folder.</param>
    /// <param name="outputName">Output name.</param>
    /// <param name="configs">All configurations.</param>
    protected abstract void CreateImage(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs);

    /// <summary>
    /// Create PDF output.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputFolder">Output folder.</param>
    /// <param name="outputName">Output name.</param>
    /// <param name="configs">All configurations.</param>
    protected abstract void CreatePDF(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs);

    /// <summary>
    /// Process DICOM output.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputFolder">Output folder.</param>
    /// <param name="outputName">Output name.</param>
    /// <param name="configs">All configurations.</param>
    protected abstract void ProcessDicom(WME_MedicalDoc doc, string outputFolder, string outputName, WGC_ConfigContainer configs);

    /// <summary>
    /// Back up source data.
    /// </summary>
    /// <param name="source">Source data.</param>
    /// <param name="backupFolder">Backup folder.</param>
    protected abstract void BackupSource(TSource source, string backupFolder);

    #endregion


    #region [Implement]

    /// <summary>
    /// Add tasking source.
    /// </summary>
    /// <param name="source">Source data.</param>
    public void AddSource(object source)
    {
        // A collection of sources (what the serial, TCP and HTTP receivers hand on) is queued item
        // by item; sources of any other type are dropped.
        if (source is TSource castSrc)
        {
            PushSource(castSrc);
            // Queue first, then start, so a newly started worker finds the item on its first poll.
            EnsureStarted(ConfigContainer);
        }
        else if (source is IEnumerable<TSource> items)
        {
            foreach (var item in items) PushSource(item);
            EnsureStarted(ConfigContainer);
        }
    }

    /// <summary>
    /// Insert new configuration container.
    /// </summary>
    /// <param name="container">Container to insert.</param>
    public void InjectConfigContainer(WGC_ConfigContainer container)
    {
        // The old container is dropped. Refreshing afterwards re-adds the parser's configs and
        // re-reads BasicConfig from the new one.
        ConfigContainer = container;
        RefreshConfigContainer();
    }

    /// <summary>
    /// Refresh each configs in container.
    /// </summary>
    public virtual void RefreshConfigContainer()
    {
        // The parser's own config objects go into the container, so a later injected container
        // also carries this parser's current Meta, Output, Image and PACS settings.
        ConfigContainer.Add(MetaConfig);
        ConfigContainer.Add(OutputConfig);
        ConfigContainer.Add(ImageConfig);
        ConfigContainer.Add(PACSConfig);

        // Refresh basic configuration (get instance).
        BasicConfig = ConfigContainer.Get<WGC_Basic>();
    }

    /// <summary>
    /// Cancel parsing.
    /// </summary>
    public void Cancel()
    {
        StopThread();
    }

    #endregion


    #region [Inherited]

    /// <summary>
    /// Tasking method.
    /// </summary>
    /// <returns>Thread exit code.</returns>
    protected override int DoWork(WGC_ConfigContainer configs)
    {
        // An exception from parsing or output of one source is logged and the loop moves on to the
        // next source. Any other exception ends the thread with -99 instead of escaping it.
        try
        {
            var waited = 0;
            // The counter is never cleared after a source is handled, so it counts every empty
            // poll in this run. On the sixth the loop ends, after roughly five idle waits of 1000
            // each. AddSource calls EnsureStarted, which brings the worker back when new input
            // arrives.
            while (!IsRequestBreak)
            {
                var source = PopSource();
                if (source is null)
                {
                    if (++waited > 5)
                    {
                        break;
                    }
                    EnterIdle(1000);
                    continue;
                }

                try
                {
                    ProcessSource(source, configs);
                }
                catch (Exception ex)
                {
                    Logger?.LogError(ex, "Failed to process source: {error}", ex.Message);
                }
                YieldProcess();
            }

            // Both a break request and an idle exit return this code; only the catch below returns
            // -99.
            return 0xDEAD;
        }
        catch (Exception ex)
        {
            Logger?.LogError(ex, "Unhandled exception occurred while parsing: {error}", ex.Message);
            return -99;
        }
    }

    #endregion


    #region [Protected Method]

    /// <summary>
    /// Add new source for parse.
    /// </summary>
    /// <param name="source">Source data.</param>
    protected void PushSource(TSource source)
    {
        // Every push, pop and reset goes through _SourceLock because AddSource runs on the
        // caller's thread while DoWork pops on the worker thread.
        lock (_SourceLock)
        {
            _Sources.Add(source);
        }
    }

    /// <summary>
    /// Pop immediate source from source container.
    /// </summary>
    /// <returns>Popped source.</returns>
    protected TSource? PopSource()
    {
        lock (_SourceLock)
        {
            if (_Sources.Count > 0)
            {
                // The list is used as a FIFO queue, so sources are processed in arrival order.
                // RemoveAt(0) shifts the rest, so each pop costs time in proportion to the queue
                // length.
                var source = _Sources[0];
                _Sources.RemoveAt(0);
                return source;
            }

            return default;
        }
    }

    /// <summary>
    /// Reset source container.
    /// </summary>
    protected void ResetSource()
    {
        lock (_SourceLock)
        {
            _Sources.Clear();
        }
    }

    /// <summary>
    /// Process main routine for source.
    /// </summary>
    /// <param name="source">Source data.</param>
    /// <param name="configs">Configurations.</param>
    protected virtual void ProcessSource(TSource source, WGC_ConfigContainer configs)
    {
        // Initialize config
        var cfgMeta = configs.Get<WGC_Meta>(Logger);
        var cfgBasic = configs.Get<WGC_Basic>(Logger);
        var cfgOutput = configs.Get<WGC_Output>(Logger);
        // The backup folder is resolved before parsing because backup runs whether or not parsing
        // yields a document.
        var strBackupFolder = GetBackupFolder(BackupSubFolder);
        // A null basic config gives an empty outbound path, and the outbound step below then
        // depends on EnsureFolderPath accepting "".
        var strOutbound = cfgBasic?.GetOutboundFolder(true) ?? "";

        // Parse source.
        var doc = ParseSource(source, configs);
        // A null document skips metadata, output and outbound, but the source is still backed up
        // when BackupPeriod is above zero.
        if (doc is not null)
        {
            // Update metadata from configuration.
            UpdateMeta(doc, cfgMeta);

            // Create output files.
            if (cfgOutput is not null && WC_Func.EnsureFolderPath(cfgOutput.OutputFolder))
            {
                // The output name is computed once per document, so every output type for this
                // source shares the same base name.
                CreateOutput(source, doc, GetOutputName(doc), cfgOutput, configs);
            }

            // Create outbound information.
            if (WC_Func.EnsureFolderPath(strOutbound))
            {
                CreateOutbound(doc, strOutbound);
            }
        }

        // Backup.
        if (cfgBasic is not null && cfgBasic.BackupPeriod > 0)
        {
            // A BackupPeriod of zero or less turns source backup off.
            BackupSource(source, strBackupFolder);
        }
    }

    /// <summary>
    /// Update meta-information from configuration.
    /// </summary>
    /// <param name="doc">Target document.</param>
    /// <param name="cfgMeta">Meta-information configuration.</param>
    protected virtual void UpdateMeta(WME_MedicalDoc doc, WGC_Meta? cfgMeta)
    {
        if (cfgMeta is null)
        {
            Logger?.LogError("Failed to update meta-information: required value is missing");
            return;
        }

        // With KeepOriginal set, a value the device already supplied wins, and the configured
        // value only fills gaps. Without it, a non-empty configured value always overwrites.
        doc.Prescription.Prescription.Code = ChooseValue(doc.Prescription.Prescription.Code, cfgMeta.PrescriptionCode, cfgMeta.KeepOriginal);
        doc.Study.Prescription.Code = ChooseValue(doc.Study.Prescription.Code, cfgMeta.PrescriptionCode, cfgMeta.KeepOriginal);
        doc.Study.PerformedDepartment.Code = ChooseValue(doc.Study.PerformedDepartment.Code, cfgMeta.PerformedDepartmentCode, cfgMeta.KeepOriginal);
        doc.Study.PerformedRoom.Code = ChooseValue(doc.Study.PerformedRoom.Code, cfgMeta.PerformedRoomCode, cfgMeta.KeepOriginal);
        doc.Study.Performer.Id = ChooseValue(doc.Study.Performer.Id, cfgMeta.PerformerId, cfgMeta.KeepOriginal);
        doc.Study.TestDevice.Code.Code = ChooseValue(doc.Study.TestDevice.Code.Code, cfgMeta.TestDeviceCode, cfgMeta.KeepOriginal);
    }

    /// <summary>
    /// Create output files based on configuration.
    /// </summary>
    /// <param name="source">Source data.</param>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputName">File name of output file.</param>
    /// <param name="cfgOutput">Output configuration.</param>
    /// <param name="configs">All configurations.</param>
    protected virtual void CreateOutput(TSource source, WME_MedicalDoc doc, string outputName, WGC_Output cfgOutput, WGC_ConfigContainer configs)
    {
        // Create GARTEFEN. (name: "[outputName]_GARTEFEN.xml"
        if (cfgOutput.CreateGARTEFEN)
        {
            CreateGARTEFEN(doc, cfgOutput.OutputFolder, outputName);
        }

        // Create CDA. (name: "[outputName]_CDA.xml"
        if (cfgOutput.CreateCDA)
        {
            CreateCDA(doc, cfgOutput.OutputFolder, outputName);
        }

        // Create image. (name: "[outputName].jpg" or ".png"
        if (cfgOutput.CreateImage)
        {
            CreateImage(doc, cfgOutput.OutputFolder, outputName, configs);
        }

        // Create PDF. (name: "[outputName].pdf"
        if (cfgOutput.CreatePDF)
        {
            CreatePDF(doc, cfgOutput.OutputFolder, outputName, configs);
        }

        // Process DICOM. (name: "[outputName].dcm"
        ProcessDicom(doc, cfgOutput.OutputFolder, outputName, configs);
    }

    /// <summary>
    /// Create GARTEFEN output.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputFolder">Output folder.</param>
    /// <param name="outputName">Output name.</param>
    protected virtual void CreateGARTEFEN(WME_MedicalDoc doc, string outputFolder, string outputName)
    {
        var strName = outputName + "_GARTEFEN.xml";
        var strPath = WC_Func.MakePath(outputFolder, strName);
        // Output files reuse the computed name, so a collision would overwrite an earlier file of
        // the same name.
        WC_Func.EnsureFilePath(strPath);

        var result = doc.SaveAsFile(strPath, isIncludeSign: true);
        if (result.IsFailed)
        {
            Logger?.LogError("Failed to create GARTEFEN: {Error}", result.ErrorMessage);
            return;
        }

        Logger?.LogInformation("GARTEFEN saved: {Name}", strName);
    }

    /// <summary>
    /// Create CDA output.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outputFolder">Output folder.</param>
    /// <param name="outputName">Output name.</param>
    protected virtual void CreateCDA(WME_MedicalDoc doc, string outputFolder, string outputName)
    {
        var strName = outputName + "_CDA.xml";
        var strPath = WC_Func.MakePath(outputFolder, strName);
        WC_Func.EnsureFilePath(strPath);

        var result = doc.SaveAsCDA(strPath);
        if (result.IsFailed)
        {
            Logger?.LogError("Failed to create CDA: {Error}", result.ErrorMessage);
            return;
        }

        Logger?.LogInformation("CDA saved: {Name}", strName);
    }

    /// <summary>
    /// Create outbound information.
    /// </summary>
    /// <param name="doc">Conversion output document.</param>
    /// <param name="outboundFolder">Outbound folder.</param>
    protected virtual void CreateOutbound(WME_MedicalDoc doc, string outboundFolder)
    {
        // Save into outbound folder.
        var strName = WC_Func.MakeGUID() + ".xml";
        var strPath = WC_Func.MakePath(outboundFolder, strName);
        var result = doc.SaveAsFile(strPath, isIncludeSign: true);
        if (result.IsFailed)
        {
            Logger?.LogError("Failed to create outbound data: {Error}", result.ErrorMessage);
            return;
        }

        Logger?.LogInformation("Outbound information created : {FileName}", strName);
    }

    /// <summary>
    /// Create debug message.
    /// </summary>
    /// <param name="message">Debug message.</param>
    protected void DebugLog(string message)
    {
        // This reads the instance's BasicConfig, not the container passed to DoWork, so it follows
        // the last refresh or injection.
        if (BasicConfig?.EnableDebug == true)
        {
            Logger?.LogDebug("#DEBUG# {Message}", message);
        }
    }

    /// <summary>
    /// Process DICOM routine.
    /// </summary>
    /// <param name="dicom">Data container for processing.</param>
    /// <param name="create">Create DICOM option.</param>
    /// <param name="send">Send to PACS option.</param>
    /// <param name="backFail">Back-up fail data (send fail) option.</param>
    /// <param name="connInfo">PACS connection information.</param>
    /// <param name="outputFolder">Output folder path.</param>
    /// <param name="outputName">Output name.</param>
    protected void DoProcessDicom(WD_Dicom? dicom, bool create, bool send, bool backFail, WD_ConnectionInfo? connInfo, string outputFolder, string outputName)
    {
        if (dicom is null)
        {
            Logger?.LogError("Failed to process DICOM: required value is missing.");
            return;
        }

        var strName = outputName + ".dcm";

        // Create DICOM
        if (create)
        {
            var strPath = WC_Func.MakePath(outputFolder, strName);
            // Writing the local file does not depend on the send result, so with create and
            // backFail both set, a failed send leaves two copies: one here and one in the backup
            // folder.
            dicom.ToDicom(strPath);
            Logger?.LogInformation("DICOM file saved: {Name}", strName);
        }

        // Send DICOM
        if (send && connInfo is not null)
        {
            var result = dicom.TrySendDicom(connInfo);
            if (result.IsFailed)
            {
                Logger?.LogError("Failed to send DICOM to PACS: {Error}", result.ErrorMessage);

                // Backup fail DICOM
                if (backFail)
                {
                    var strBackupFolder = GetDicomBackupFolder(BackupSubFolder);
                    // If the backup folder cannot be created, the failed DICOM is not kept
                    // anywhere except the output copy, if create was set.
                    if (!WC_Func.EnsureFolderPath(strBackupFolder))
                    {
                        Logger?.LogError("Failed to create backup folder: {Folder}", strBackupFolder);
                        return;
                    }

                    var path = WC_Func.MakePath(strBackupFolder, strName);
                    dicom.ToDicom(path);
                    Logger?.LogInformation("Back up failed DICOM file: DCM_BACKUP\\{Name}", strName);
                }
                return;
            }

            Logger?.LogInformation("DICOM sent successfully to PACS: {AE}", connInfo.RemoteAE);
        }
    }

    #region [Static]

    /// <summary>
    /// Get output file name. Name will be written as "[PatientID]_[yyyyMMddHHmmss]_[NUMx3]" format.
    /// </summary>
    /// <param name="doc">Data container.</param>
    /// <returns>Output file name.</returns>
    protected static string GetOutputName(WME_MedicalDoc? doc)
    {
        var pid = doc?.Patient.Id ?? "";

        // D3 pads the unique number to at least three digits. A patient id "P01" and number 7 give
        // "P01_<yyyyMMddHHmmss>_007". Without an id, the name starts at the timestamp. The unique
        // number keeps two documents from the same second apart.
        return string.IsNullOrEmpty(pid)
            ? $"{DateTime.Now:yyyyMMddHHmmss}_{WC_Func.GetUniqueNumber():D3}"
            : $"{pid}_{DateTime.Now:yyyyMMddHHmmss}_{WC_Func.GetUniqueNumber():D3}";
    }

    /// <summary>
    /// Get backup folder path.
    /// </summary>
    /// <param name="subFolder">Sub-folder on base folder.</param>
    /// <returns>Backup folder path.</returns>
    protected static string GetBackupFolder(string? subFolder)
    {
        // A sub-folder that yields an invalid path falls back to the default backup folder, not to
        // the root backup folder.
        var root = WC_Func.MakePath(WGM_Global.BackupRootFolder, subFolder);
        if (!WC_Func.IsValidPath(root))
        {
            root = WIN_Folder.GetDefaultBackupFolder();
        }

        return root;
    }

    /// <summary>
    /// Get DICOM backup folder path.
    /// </summary>
    /// <param name="subFolder">Sub-folder.</param>
    /// <returns>Backup folder path.</returns>
    protected static string GetDicomBackupFolder(string? subFolder)
    {
        return DM_Convension.GetDicomBackupFolder(GetBackupFolder(subFolder));
    }

    /// <summary>
    /// Choose and return proper value.
    /// </summary>
    /// <param name="original">Original value.</param>
    /// <param name="value">Need value.</param>
    /// <param name="keepOriginal">Keep original value option.</param>
    /// <returns>Need value if value is accepted else original value.</returns>
    protected static string ChooseValue(string? original, string? value, bool keepOriginal)
    {
        // Keep original
        if (keepOriginal && !string.IsNullOrEmpty(original))
        {
            return original;
        }

        // Else
        if (!string.IsNullOrEmpty(value))
        {
            return value;
        }

        // Pointless situation
        return original!;
    }

    #endregion

    #endregion
}
