/*
 * Builds gateway receivers through WGM_ModalityFactory, saves and reloads their configuration,
 * starts them, and checks what they produce from a vendor ECG XML file. The checked results are
 * document XML, CDA, PNG, PDF, DICOM, an outbound copy, a backup of the source, and sends to a
 * PACS. Each test instance gets its own temp root with in, out, outbound and backup folders and
 * points the global backup root at it; Dispose stops any gateway started through Start and deletes
 * the root. CreateConfigured turns every output on, and Start saves and reloads that config before
 * starting, so the running gateway is the reloaded one held in _Gateway. Several checks call
 * external DICOM and PDF command-line tools through Util.Run.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.MIBEMEX;
using GARTEFEN.WildRose.Gateway.MIBEMEX.GE.Module;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.Gateway.Protocol;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using RENROTEC.Share;

namespace Gateway.Tests;

/// <summary>
/// GE gateways built by WGM_ModalityFactory and started the way RENROTEC.Service starts them.
/// </summary>
public sealed class GatewayTests : IDisposable
{
    /// <summary>
    /// Runs MIBEMEX.RegisterAll once for the class, before any factory call in a test.
    /// </summary>
    static GatewayTests() => MIBEMEX.RegisterAll();

    /// <summary>
    /// xUnit creates one instance per test, so each test gets its own GUID-named root.
    /// </summary>
    private readonly string _Root = Path.Combine(Path.GetTempPath(), "gwt_" + Guid.NewGuid().ToString("N"));
    private string In => Path.Combine(_Root, "in");
    private string Out => Path.Combine(_Root, "out");
    private string Outbound => Path.Combine(_Root, "outbound");
    private string Backup => Path.Combine(_Root, "backup");
    private string ConfigPath => Path.Combine(_Root, "gateway.xml");

    /// <summary>
    /// Collects the logged lines, so tests can assert on error messages and include the log in
    /// failure messages.
    /// </summary>
    private readonly LogSink _Log = new();
    private readonly ILoggerFactory _Factory;
    private IWGR_Receiver? _Gateway;

    public GatewayTests()
    {
        foreach (string d in new[] { In, Out, Outbound, Backup }) Directory.CreateDirectory(d);
        _Factory = new LoggerFactory([_Log]);
        // BackupRootFolder is global, so each test points it at its own folder.
        WGM_Global.BackupRootFolder = Backup;
    }

    public void Dispose()
    {
        // _Gateway is set only by Start. Receivers started directly are not stopped here.
        _Gateway?.StopGateway();
        // Deletion errors are ignored, so cleanup never fails a test.
        try { Directory.Delete(_Root, true); } catch { }
    }

    private IWGR_Receiver Create(EW_ReceiverType type)
    {
        // Vendor and model are fixed here; only the receiver type changes.
        var res = WGM_ModalityFactory.CreateGateway(EW_Vendor.GE, "MAC5500", type, _Factory, out IWGR_Receiver? receiver);
        Assert.True(res.IsSuccess, res.ErrorMessage);
        return receiver!;
    }

    /// <summary>
    /// A MAC5500 gateway writing every output (PNG image) and an outbound copy; polled folder at
    /// one second, TCP with one second of inactivity.
    /// </summary>
    private IWGR_Receiver CreateConfigured(EW_ReceiverType type, int tcpPort = 0)
    {
        IWGR_Receiver r = Create(type);
        WGC_ConfigContainer c = r.ConfigContainer;
        WGC_Output output = c.Get<WGC_Output>()!;
        output.OutputFolder = Out;
        // The chained assignment turns all five outputs on.
        output.CreateGARTEFEN = output.CreateCDA = output.CreateImage = output.CreatePDF = output.CreateDICOM = true;
        c.Get<WGC_Image>()!.Format = EW_ImageFormat.Png;
        // V5 as the first rhythm channel is why CheckOutputs expects the label "V5" twice in the
        // PDF text.
        c.Get<WGC_ECG>()!.RhythmCh1 = EW_ECGLead.V5;
        WGC_Basic basic = c.Get<WGC_Basic>()!;
        basic.OutboundType = EW_OutboundType.CustomFolder;
        basic.OutboundFolder = Outbound;
        // Each block runs only when the container has that section, which depends on the receiver
        // type created.
        if (c.Get<WGC_FilePolling>() is WGC_FilePolling polling)
        {
            polling.UNCPath = In;
            polling.IntervalSeconds = 1;
            polling.Filter = "*.xml";
        }
        if (c.Get<WGC_TcpServer>() is WGC_TcpServer tcp)
        {
            // 0 is the default; tests that connect pass a free port.
            tcp.ListenPort = tcpPort;
            tcp.InactivitySeconds = 1;
        }
        return r;
    }

    /// <summary>
    /// Saves the config, loads it back and starts it, as RENROTEC.Service does.
    /// </summary>
    private void Start(IWGR_Receiver configured)
    {
        // Saving and reloading first means the running gateway comes only from the file, so a
        // setting that fails to persist shows up in the checks.
        Assert.True(configured.SaveAsFile(ConfigPath).IsSuccess);
        var res = WGM_ModalityFactory.LoadGateway(ConfigPath, _Factory, out _Gateway);
        Assert.True(res.IsSuccess, res.ErrorMessage);
        _Gateway!.StartGateway(null);
    }

    private static string Config(IWGR_Receiver r)
    {
        XmlDocument doc = new();
        XmlElement root = doc.CreateElement("GARTEFENGatewayConfig");
        doc.AppendChild(root);
        ((WGR_Receiver)r).WriteToXml(doc, root);
        return root.OuterXml;
    }

    // ---------------------------------------------------------------- config

    [Theory]
    [InlineData(EW_ReceiverType.RS232)]
    [InlineData(EW_ReceiverType.TCPServer)]
    [InlineData(EW_ReceiverType.Polling)]
    public void MAC5500_config_of_each_receiver_type_loads_back_with_the_same_settings(EW_ReceiverType type)
    {
        IWGR_Receiver r = CreateConfigured(type, 6123);
        if (r.ConfigContainer.Get<WGC_RS232>() is WGC_RS232 rs)
        {
            // Non-default serial values, so a reader that fell back to defaults would not match.
            rs.ComPort = 3; rs.BaudRate = 9600; rs.StopBits = StopBits.Two; rs.Parity = Parity.Even; rs.InactivitySeconds = 9;
        }
        r.ConfigContainer.Get<WGC_DICOM>()!.RemoteAE = "PACS";
        r.ConfigContainer.Get<WGC_Basic>()!.Name = "ECG room 1";
        Assert.True(r.SaveAsFile(ConfigPath).IsSuccess);

        var res = WGM_ModalityFactory.LoadGateway(ConfigPath, _Factory, out IWGR_Receiver? loaded);

        Assert.True(res.IsSuccess, res.ErrorMessage);
        Assert.Equal(r.GetType(), loaded!.GetType());
        // Matching the XML of the original and the reloaded receiver covers every section, not
        // just the fields checked below.
        Assert.Equal(Config(r), Config(loaded));
        WGC_Basic basic = loaded.ConfigContainer.Get<WGC_Basic>()!;
        Assert.Equal((EW_Vendor.GE, "MAC5500", type, "ECG room 1"), (basic.Vendor, basic.Model, basic.ReceiverType, basic.Name));
        if (type == EW_ReceiverType.RS232)
        {
            WGC_RS232 rs2 = loaded.ConfigContainer.Get<WGC_RS232>()!;
            Assert.Equal((3, 9600, StopBits.Two, Parity.Even, 9), (rs2.ComPort, rs2.BaudRate, rs2.StopBits, rs2.Parity, rs2.InactivitySeconds));
        }
    }

    [Fact]
    public void Factory_lists_GE_models_by_the_names_they_stamp_and_their_receiver_types()
    {
        Assert.Contains(WGM_ModalityFactory.GetModelList(EW_Vendor.GE), m => m.Name == "MAC5500");
        Assert.Equal([EW_ReceiverType.RS232, EW_ReceiverType.TCPServer, EW_ReceiverType.Polling],
            WGM_ModalityFactory.GetAvailableTypes(EW_Vendor.GE, "MAC5500"));
        // Http is not among the model's receiver types, so creation fails.
        Assert.True(WGM_ModalityFactory.CreateGateway(EW_Vendor.GE, "MAC5500", EW_ReceiverType.Http, _Factory, out _).IsFailed);

        // An unknown model in the config fails the load and leaves the out value null.
        File.WriteAllText(ConfigPath, "<GARTEFENGatewayConfig><Gateway vendor=\"GE\" model=\"MAC9999\" type=\"Polling\"/></GARTEFENGatewayConfig>");
        Assert.True(WGM_ModalityFactory.LoadGateway(ConfigPath, _Factory, out IWGR_Receiver? none).IsFailed);
        Assert.Null(none);
    }

    [Fact]
    public void RS232_config_without_stop_bits_reads_one_stop_bit()
    {
        XmlDocument doc = new();
        doc.LoadXml("<GARTEFENGatewayConfig><RS232 ComPort=\"0\" BaudRate=\"9600\"/></GARTEFENGatewayConfig>");
        WGC_RS232 rs = new();

        // After ReadFromXml and EnsureConfig, the missing StopBits reads as One and ComPort 0
        // becomes 1.
        rs.ReadFromXml(doc.DocumentElement!);
        rs.EnsureConfig();

        Assert.Equal(StopBits.One, rs.StopBits);
        Assert.Equal(1, rs.ComPort);
    }

    [Fact]
    public void Serial_gateway_whose_port_cannot_open_logs_it_and_ends()
    {
        IWGR_Receiver r = Create(EW_ReceiverType.RS232);
        // A port that cannot be opened, so the gateway logs an error and stops by itself.
        r.ConfigContainer.Get<WGC_RS232>()!.ComPort = 200;

        r.StartGateway(null);

        // This receiver is started directly, not through Start, so the test polls its own
        // IsRunning.
        Assert.True(Util.WaitFor(() => !((WGR_Receiver)r).IsRunning, 10));
        Assert.Contains(_Log.Lines, l => l.StartsWith("[Error] Serial Port(COM200) Error"));
    }

    // ---------------------------------------------------------------- end to end

    private static string[] Leads(WME_ECGDoc doc) => [.. doc.ECGData.Leads.Select(l => l.Lead.ToString())];

    /// <summary>
    /// Checks the outputs of one parsed GE file: GARTEFEN XML, CDA, PNG, PDF, DICOM, outbound copy.
    /// </summary>
    private void CheckOutputs()
    {
        // Exactly one document XML must exist.
        string xml = Assert.Single(Util.Files(Out, "*_GARTEFEN.xml"));
        Assert.Matches(@"^P1234_\d{14}_\d{3,}_GARTEFEN\.xml$", Path.GetFileName(xml));
        // Stripping the suffix leaves the base name shared by every other output of the same file.
        string name = Path.GetFileName(xml)[..^"_GARTEFEN.xml".Length];

        Assert.True(WME_DocFactory.LoadDocument(xml, out WME_MedicalDoc doc).IsSuccess);
        WME_ECGDoc ecg = Assert.IsType<WME_ECGDoc>(doc);
        Assert.Equal(GeEcg.PatientId, ecg.Patient.Id);
        Assert.Equal(72, ecg.HeartRate);
        Assert.Equal(12, ecg.ECGData.Leads.Count);
        // The V4 samples must equal the source values exactly.
        Assert.Equal(GeEcg.Wave("V4"), ecg.ECGData.GetWave(EW_ECGLead.V4)!.WaveData);

        XmlDocument cda = new();
        cda.Load(Path.Combine(Out, name + "_CDA.xml"));
        Assert.Equal("ClinicalDocument", cda.DocumentElement!.LocalName);
        Assert.Contains(GeEcg.PatientId, cda.OuterXml);

        using (Bitmap png = new(Path.Combine(Out, name + ".png")))
        {
            Assert.True(png.Width > 500 && png.Height > 300);
            // The traces are drawn in black over the red grid, below the header.
            int ink = 0;
            // Every second pixel is sampled, from a quarter down to nine tenths of the height. A
            // pixel counts as dark when all three channels are below 100.
            for (int y = png.Height / 4; y < png.Height * 9 / 10; y += 2)
                for (int x = 0; x < png.Width; x += 2)
                {
                    Color px = png.GetPixel(x, y);
                    if (px.R < 100 && px.G < 100 && px.B < 100) ink++;
                }
            Assert.True(ink > 500, $"no ECG traces drawn ({ink} dark pixels)");
        }

        string pdf = Path.Combine(Out, name + ".pdf");
        Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));
        // pdftotext with "-" writes the extracted text to standard output, which Util.Run returns.
        string pdfText = Util.Run("pdftotext", $"\"{pdf}\" -");
        Assert.Contains(GeEcg.PatientId, pdfText);
        // V5 labels its grid panel and, as the chosen rhythm lead, the rhythm strip.
        Assert.Equal(2, Regex.Matches(pdfText, @"\bV5\b").Count);

        string dump = Util.Run("dcmdump", $"\"{Path.Combine(Out, name + ".dcm")}\"");
        Assert.Contains($"[{GeEcg.PatientId}]", dump);
        Assert.Contains("[ECG]", dump);
        // The order number, the PR annotation's value and the record's amplitude for every channel.
        Assert.Contains("(0020,0010) SH [ACC77]", dump);
        // The PR label must come before the first a30a tag after it, and that tag's value must be
        // 160. The negative lookahead stops the match from skipping ahead to a later a30a tag.
        Assert.Matches(@"LO \[PR\](?:(?!a30a)[\s\S])*\(0040,a30a\) DS \[160\]", dump);
        // Exactly 12 matches, one per lead.
        Assert.Equal(12, Regex.Matches(dump, @"\(003a,0210\) DS \[4\.88\]").Count);

        string outbound = Assert.Single(Util.Files(Outbound, "*.xml"));
        Assert.True(WME_DocFactory.LoadDocument(outbound, out WME_MedicalDoc ob).IsSuccess);
        Assert.Equal(GeEcg.PatientId, ob.Patient.Id);
    }

    /// <summary>
    /// The source backed up into backupRoot\yyyy\MM\dd as "HHmmss^name", with the content it came with.
    /// </summary>
    private static string CheckBackup(string backupRoot, string content)
    {
        // The folder is built from the local date at the moment of the check.
        string dayFolder = Path.Combine(backupRoot, DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd"));
        string backup = Assert.Single(Util.Files(dayFolder, "*"));
        Assert.Equal(content, File.ReadAllText(backup));
        return Path.GetFileName(backup);
    }

    /// <summary>
    /// Backup names put "^" between the time and the source name. Tests wait for such a file as the
    /// sign that a source has been handled.
    /// </summary>
    private bool BackedUp() => Util.Files(Backup, "*^*").Length > 0;

    [Fact]
    public void Polled_folder_file_gives_all_outputs_and_moves_the_source_to_backup()
    {
        Start(CreateConfigured(EW_ReceiverType.Polling));
        string source = GeEcg.Xml("BASE64");
        File.WriteAllText(Path.Combine(In, "ge.xml"), source);

        Assert.True(Util.WaitFor(BackedUp), _Log.ToString());

        CheckOutputs();
        Assert.Matches(@"^\d{6}\^ge\.xml$", CheckBackup(Backup, source));
        // The source is moved, not copied, so the input folder ends up empty.
        Assert.Empty(Directory.GetFiles(In));
    }

    [Theory]
    [InlineData(true)]      // the device keeps the connection: the inactivity time ends the file
    [InlineData(false)]     // the device closes the connection right after sending
    public void TCP_server_data_gives_the_outputs(bool keepOpen)
    {
        // The port is chosen before start, so the test knows where to connect.
        int port = Util.FreePort();
        Start(CreateConfigured(EW_ReceiverType.TCPServer, port));
        string source = GeEcg.Xml("CSV");

        using (TcpClient client = new())
        {
            // Connecting is retried until the listener is up.
            Assert.True(Util.WaitFor(() => { try { client.Connect("127.0.0.1", port); return true; } catch { return false; } }, 10));
            byte[] data = Encoding.UTF8.GetBytes(source);
            client.GetStream().Write(data, 0, data.Length);
            if (!keepOpen) client.Close();
            Assert.True(Util.WaitFor(BackedUp), _Log.ToString());
        }

        CheckOutputs();
        // The received file is named <UTC time>_<3-digit count>.dat.
        Assert.Matches(@"^\d{6}\^\d{8}_\d{6}_\d{3}_\d{3,}\.dat$", CheckBackup(Backup, source));
    }

    [Fact]
    public void TCP_server_protocol_completes_the_data_of_the_device_that_sent_it()
    {
        int port = Util.FreePort();
        IWGR_Receiver configured = CreateConfigured(EW_ReceiverType.TCPServer, port);
        // With 600 s of inactivity, the timer cannot end the file, so the protocol's end marker
        // must be what completes it.
        configured.ConfigContainer.Get<WGC_TcpServer>()!.InactivitySeconds = 600;
        Start(configured);
        var protocol = new WGR_SimpleProtocol();
        // The Complete action fires when the closing root tag's bytes arrive.
        protocol.Add(E_ProtocolAction.eProtocolAction_Complete, Encoding.UTF8.GetBytes("</RestingECG>"), null);
        ((WGR_TcpServerReceiver)_Gateway!).SetProtocol(protocol);

        // A second device connects after the sender and stays silent.
        using TcpClient sender = new(), silent = new();
        Assert.True(Util.WaitFor(() => { try { sender.Connect("127.0.0.1", port); return true; } catch { return false; } }, 10));
        // The pauses set the order: the sender is accepted first and the silent client second,
        // both before any data is sent.
        Thread.Sleep(300);
        silent.Connect("127.0.0.1", port);
        Thread.Sleep(300);
        byte[] data = Encoding.UTF8.GetBytes(GeEcg.Xml("CSV"));
        sender.GetStream().Write(data, 0, data.Length);

        Assert.True(Util.WaitFor(BackedUp, 20), _Log.ToString());
        CheckOutputs();
    }

    // ---------------------------------------------------------------- PACS

    private IWGR_Receiver CreatePacsGateway(int port)
    {
        IWGR_Receiver r = CreateConfigured(EW_ReceiverType.Polling);
        WGC_Output output = r.ConfigContainer.Get<WGC_Output>()!;
        // Every file output is off and only the PACS send remains, so Out must stay empty.
        output.CreateGARTEFEN = output.CreateCDA = output.CreateImage = output.CreatePDF = output.CreateDICOM = false;
        output.SendToPACS = true;
        WGC_DICOM dicom = r.ConfigContainer.Get<WGC_DICOM>()!;
        (dicom.RemoteAE, dicom.RemoteHost, dicom.RemotePort) = ("PACS", "127.0.0.1", port);
        return r;
    }

    [Fact]
    public void PACS_send_stores_the_DICOM_at_the_PACS()
    {
        int port = Util.FreePort();
        string store = Path.Combine(_Root, "pacs");
        Directory.CreateDirectory(store);
        using Process scp = Process.Start(new ProcessStartInfo("storescp", $"-aet PACS -od \"{store}\" {port}") { UseShellExecute = false })!;
        try
        {
            // Waits until storescp accepts connections before starting the gateway.
            Assert.True(Util.WaitFor(() => { try { using TcpClient c = new("127.0.0.1", port); return true; } catch { return false; } }, 10));
            Start(CreatePacsGateway(port));
            File.WriteAllText(Path.Combine(In, "ge.xml"), GeEcg.Xml("SPACE"));

            Assert.True(Util.WaitFor(() => Util.Files(store, "*").Length > 0 && BackedUp()), _Log.ToString());

            Assert.Contains($"[{GeEcg.PatientId}]", Util.Run("dcmdump", $"+P 0010,0020 \"{Util.Files(store, "*")[0]}\""));
            // A successful send leaves no DICOM file in the backup.
            Assert.Empty(Util.Files(Backup, "*.dcm"));
            Assert.Empty(Util.Files(Out, "*"));
        }
        finally
        {
            // Kill ends storescp even when an assert fails.
            scp.Kill();
        }
    }

    [Fact]
    public void PACS_down_puts_the_DICOM_into_the_DCM_backup_folder_and_logs_the_failure()
    {
        // A free port with nothing listening on it makes the send fail.
        Start(CreatePacsGateway(Util.FreePort()));
        File.WriteAllText(Path.Combine(In, "ge.xml"), GeEcg.Xml("BASE64"));

        // The DICOM backup folder is derived from the backup root.
        string dcmBackup = DM_Convension.GetDicomBackupFolder(Backup);
        Assert.True(Util.WaitFor(() => Util.Files(dcmBackup, "*.dcm").Length > 0 && BackedUp()), _Log.ToString());

        Assert.Contains($"[{GeEcg.PatientId}]", Util.Run("dcmdump", $"+P 0010,0020 \"{Util.Files(dcmBackup, "*.dcm")[0]}\""));
        Assert.Contains(_Log.Lines, l => l.StartsWith("[Error] Failed to send DICOM to PACS"));
    }

    // ---------------------------------------------------------------- GE parser

    /// <summary>
    /// GE_ECGParser with the MAC5500 script, reached the way the gateway reaches it.
    /// </summary>
    private sealed class Probe : GE_ECGParser
    {
        public Probe(ILogger logger) : base(logger)
        {
            // Points the parser at the same script file that the gateway uses.
            ScriptConfig.ScriptPath = WIN_Folder.MakeProductPath(@"GE_MAC5500\GE_MAC5500.xslt");
        }

        public WME_ECGDoc? Parse(string path)
            => DoPrepare(ConfigContainer) ? ParseSource(new WGM_FileItem { FilePath = path, OriginalFileName = "ge.xml" }, ConfigContainer) as WME_ECGDoc : null;
    }

    private WME_ECGDoc? Parse(string xml)
    {
        string path = Path.Combine(_Root, "ge.xml");
        // Written to a fixed name, so each call overwrites the previous file.
        File.WriteAllText(path, xml);
        return new Probe(_Factory.CreateLogger("probe")).Parse(path);
    }

    [Theory]
    [InlineData("BASE64")]
    [InlineData("CSV")]
    [InlineData("SPACE")]
    public void GE_parser_reads_each_wave_encoding_into_12_leads(string encoding)
    {
        WME_ECGDoc doc = Parse(GeEcg.Xml(encoding))!;

        Assert.NotNull(doc);
        Assert.Null(doc.RawData);
        Assert.Equal((500, GeEcg.SampleCount, 4.88), (doc.ECGData.SamplingRate, doc.ECGData.SampleCount, doc.ECGData.Amplitude));
        Assert.Equal(GeEcg.Leads12.OrderBy(l => l), Leads(doc).OrderBy(l => l));
        short[] i = GeEcg.Wave("I"), ii = GeEcg.Wave("II");
        // BASE64 files carry only 8 leads, so only those are compared with the source; the other
        // four are derived.
        foreach (string lead in encoding == "BASE64" ? GeEcg.Leads8 : GeEcg.Leads12)
        {
            Assert.Equal(GeEcg.Wave(lead), doc.ECGData.GetWave((EW_ECGLead)Enum.Parse(typeof(EW_ECGLead), lead))!.WaveData);
        }
        if (encoding == "BASE64")
        {
            // Derived leads: III = II - I, aVR = -(I + II) / 2, aVL = (I - III) / 2, aVF = (II + III) / 2.
            short[] iii = [.. ii.Select((v, k) => (short)(v - i[k]))];
            Assert.Equal(iii, doc.ECGData.GetWave(EW_ECGLead.III)!.WaveData);
            Assert.Equal(ii.Select((v, k) => (short)(-(i[k] + v) / 2)), doc.ECGData.GetWave(EW_ECGLead.aVR)!.WaveData);
            Assert.Equal(i.Select((v, k) => (short)((v - iii[k]) / 2)), doc.ECGData.GetWave(EW_ECGLead.aVL)!.WaveData);
            Assert.Equal(ii.Select((v, k) => (short)((v + iii[k]) / 2)), doc.ECGData.GetWave(EW_ECGLead.aVF)!.WaveData);
        }
    }

    [Theory]
    [InlineData("BASE64", 12, GeEcg.SampleCount)]          // base64 needs exactly 8 leads
    [InlineData("CSV", 8, GeEcg.SampleCount)]              // CSV and SPACE need 12
    [InlineData("SPACE", 12, GeEcg.SampleCount - 1)]       // a wave shorter than the sample count
    public void GE_parser_rejects_waves_that_do_not_fit_the_encoding(string encoding, int leadCount, int samples)
    {
        string[] leads = leadCount == 8 ? GeEcg.Leads8 : GeEcg.Leads12;

        // A mismatch makes the parser return null instead of a partial document.
        Assert.Null(Parse(GeEcg.Xml(encoding, leads, samples)));
    }

    [Fact]
    public void GE_parser_rejects_an_unknown_lead_name()
    {
        // One unknown lead name rejects the whole file.
        Assert.Null(Parse(GeEcg.Xml("CSV").Replace("<LeadID>V6</LeadID>", "<LeadID>X9</LeadID>")));
    }

    // ---------------------------------------------------------------- service program

    [Fact]
    public void Service_program_runs_the_gateway_of_its_config_until_input_ends()
    {
        // A unique service name keeps the config, backup and log paths of separate runs apart.
        string service = "RENROTEC.Service.t" + Guid.NewGuid().ToString("N")[..8];
        IWGR_Receiver r = CreateConfigured(EW_ReceiverType.Polling);
        r.ConfigContainer.Get<WGC_Basic>()!.Name = "GE test";
        string config = DM_Convension.GetServiceConfigFilePath(service);
        Assert.True(r.SaveAsFile(config).IsSuccess);
        // The service's own backup folder, under the configured backup root, per service and
        // gateway name.
        string serviceBackup = DM_Convension.GetServiceBackupFolder(DM_Config.Load().BackupFolder, service, "GE test");

        // Runs the service program under mono from the test output folder.
        ProcessStartInfo psi = new("mono", $"RENROTEC.Service.exe {service}")
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // MONO_IOMAP=all lets mono map Windows-style paths, such as backslash separators and
        // mismatched case.
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        StringBuilder console = new();
        using Process p = Process.Start(psi)!;
        // Output arrives on another thread, so appends are done under a lock.
        p.OutputDataReceived += (_, e) => { lock (console) console.AppendLine(e.Data); };
        p.BeginOutputReadLine();
        try
        {
            string source = GeEcg.Xml("BASE64");
            File.WriteAllText(Path.Combine(In, "ge.xml"), source);

            Assert.True(Util.WaitFor(() => Util.Files(serviceBackup, "*^ge.xml").Length > 0), console.ToString());
            CheckOutputs();
            CheckBackup(serviceBackup, source);

            // Closing standard input ends the service, which must exit within 30 s with code 0.
            p.StandardInput.Close();
            Assert.True(p.WaitForExit(30000), "service did not stop at the end of input");
            Assert.Equal(0, p.ExitCode);
        }
        finally
        {
            if (!p.HasExited) p.Kill();
            File.Delete(config);
            // Removes the service's backup and log folders and ignores errors, so cleanup never
            // fails the test.
            try { Directory.Delete(serviceBackup, true); Directory.Delete(DM_Convension.GetServiceLogFolder(service, "GE test"), true); } catch { }
        }
    }
}
