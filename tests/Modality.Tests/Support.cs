/*
 * Support for the gateway and output tests. TestFiles pulls the waveform samples out of a written
 * DICOM file and builds a minimal valid PDF from text lines. GatewayFixture gives each test its
 * own temporary folder tree and a log sink. It offers helpers to build and configure a gateway,
 * save it, reload it and start it, and then to check backups, read the outbound document or send
 * TCP data. The static constructor registers the modules before any factory call. The instance
 * constructor creates the folders and points the global backup root at this test's tree, and
 * Dispose stops the loaded gateway and deletes the tree. Tests call Create, then Start, then feed
 * input and wait on BackedUp.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging;

namespace Modality.Tests;

internal static class TestFiles
{
    /// <summary>
    /// The 16-bit samples of the first WaveformData (5400,1010) element of an explicit little
    /// endian DICOM file.
    /// </summary>
    public static short[] DicomWaveform(string path)
    {
        byte[] b = File.ReadAllBytes(path);
        // The explicit little endian element header: group 0x5400 and element 0x1010, each stored
        // low byte first, then the VR "OW" and two reserved zero bytes. A 4-byte value length
        // follows.
        byte[] tag = [0x00, 0x54, 0x10, 0x10, (byte)'O', (byte)'W', 0, 0];
        // The bound i + 12 keeps the 8-byte header and the 4-byte length inside the file. The
        // first match is returned, and a file with no match gives an empty array.
        for (int i = 0; i + 12 <= b.Length; i++)
        {
            if (!b.Skip(i).Take(8).SequenceEqual(tag)) continue;
            // The length is in bytes, so len / 2 samples of 16 bits each are read from the bytes
            // after the length field.
            int len = BitConverter.ToInt32(b, i + 8);
            return [.. Enumerable.Range(0, len / 2).Select(k => BitConverter.ToInt16(b, i + 12 + k * 2))];
        }
        return [];
    }

    /// <summary>
    /// A one-page PDF whose text lines are drawn in Helvetica.
    /// </summary>
    public static byte[] Pdf(params string[] lines)
    {
        // The text object uses font F1 at 12 points and starts at (50, 750). Leading 14 means each
        // T* moves 14 points down, so each line is drawn below the one before.
        StringBuilder content = new("BT /F1 12 Tf 50 750 Td 14 TL");
        foreach (string line in lines) content.Append($" ({line}) Tj T*");
        content.Append(" ET");
        // Objects are numbered 1 to 5 by their place in this array, so the "n 0 R" references rely
        // on this order. The stream Length is a character count, which equals the byte count
        // because the output is ASCII.
        string[] objects =
        [
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
        ];
        StringBuilder pdf = new("%PDF-1.4\n");
        List<int> offsets = [];
        for (int i = 0; i < objects.Length; i++)
        {
            // Each offset is taken before the object is appended, giving the position of its "n 0
            // obj" header as the xref table needs it. The first offset is 9, the length of
            // "%PDF-1.4\n".
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        int xref = pdf.Length;
        // Entry 0 is the head of the free list. Each entry is exactly 20 bytes, for example offset
        // 9 becomes "0000000009 00000 n \n".
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (int o in offsets) pdf.Append($"{o:D10} 00000 n \n");
        // Size counts entry 0 plus the five objects, giving 6. startxref gives the byte offset of
        // the "xref" keyword.
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }
}

/// <summary>
/// Folders, a logger and one gateway built by WGM_ModalityFactory, saved, loaded back and started
/// as RENROTEC.Service does it.
/// </summary>
public abstract class GatewayFixture : IDisposable
{
    /// <summary>
    /// xUnit creates a fresh fixture instance for each test, so every test gets its own uniquely
    /// named tree.
    /// </summary>
    protected readonly string Root = Path.Combine(Path.GetTempPath(), "mdt_" + Guid.NewGuid().ToString("N"));
    protected string In => Path.Combine(Root, "in");
    protected string Out => Path.Combine(Root, "out");
    protected string Backup => Path.Combine(Root, "backup");
    protected string Outbound => Path.Combine(Root, "outbound");
    private string ConfigPath => Path.Combine(Root, "gateway.xml");

    /// <summary>
    /// Log is the only provider of the logger factory, so everything the gateway logs ends up in
    /// it. Tests use its text as the message for failed waits.
    /// </summary>
    internal readonly LogSink Log = new();
    protected readonly ILoggerFactory Factory;
    protected IWGR_Receiver? Gateway;

    static GatewayFixture()
    {
        // A static constructor runs once, before the first fixture is created, so the modules are
        // registered before the factory is used.
        GARTEFEN.WildRose.Gateway.PT001.PT001.RegisterAll();
        GARTEFEN.WildRose.Gateway.AE001.AE001.RegisterAll();
    }

    protected GatewayFixture()
    {
        foreach (string d in new[] { In, Out, Backup, Outbound }) Directory.CreateDirectory(d);
        Factory = new LoggerFactory([Log]);
        // A static global: BackedUp and the tests look for backups under this test's Backup
        // folder.
        WGM_Global.BackupRootFolder = Backup;
    }

    public void Dispose()
    {
        // Gateway is null if Start never ran. Errors while deleting are ignored so that a file
        // still in use does not fail the test.
        Gateway?.StopGateway();
        try { Directory.Delete(Root, true); } catch { }
    }

    /// <summary>
    /// A gateway writing every output (PNG images) into Out and its outbound document into
    /// Outbound, polling In every second, TCP and HTTP on the given port.
    /// </summary>
    protected IWGR_Receiver Create(EW_Vendor vendor, string model, EW_ReceiverType type, int port = 0)
    {
        var res = WGM_ModalityFactory.CreateGateway(vendor, model, type, Factory, out IWGR_Receiver? r);
        Assert.True(res.IsSuccess, res.ErrorMessage);
        // The config sections are changed in place on the created gateway. They take effect when
        // Start saves this config and loads it back.
        WGC_ConfigContainer c = r!.ConfigContainer;
        WGC_Basic basic = c.Get<WGC_Basic>()!;
        (basic.OutboundType, basic.OutboundFolder) = (EW_OutboundType.CustomFolder, Outbound);
        WGC_Output output = c.Get<WGC_Output>()!;
        output.OutputFolder = Out;
        output.CreateGARTEFEN = output.CreateImage = output.CreatePDF = output.CreateDICOM = true;
        c.Get<WGC_Image>()!.Format = EW_ImageFormat.Png;
        // Only the sections this receiver type carries are present, so each block runs only for
        // matching gateways. Port 0, the default, is used only where the receiver has no socket.
        if (c.Get<WGC_FilePolling>() is WGC_FilePolling polling)
        {
            (polling.UNCPath, polling.IntervalSeconds, polling.Filter) = (In, 1, "*.xml");
        }
        if (c.Get<WGC_BundlePolling>() is WGC_BundlePolling bundle)
        {
            (bundle.UNCPath, bundle.IntervalSeconds, bundle.BundleSeconds, bundle.BundleType) = (In, 1, 2, EW_BundleType.Time);
        }
        // Meta polling picks up images matching *.png together with an XML meta file, grouping
        // whatever arrives within a 2-second time bundle.
        if (c.Get<WGC_MetaPolling>() is WGC_MetaPolling meta)
        {
            (meta.UNCPath, meta.IntervalSeconds, meta.BundleSeconds, meta.BundleType, meta.Filter, meta.MetaFilter) = (In, 1, 2, EW_BundleType.Time, "*.png", "*.xml");
        }
        if (c.Get<WGC_TcpServer>() is WGC_TcpServer tcp)
        {
            (tcp.ListenPort, tcp.InactivitySeconds) = (port, 1);
        }
        if (c.Get<WGC_Http>() is WGC_Http http)
        {
            http.PortNo = port;
        }
        return r;
    }

    /// <summary>
    /// Saves the config, loads it back and starts it, as RENROTEC.Service does.
    /// </summary>
    protected void Start(IWGR_Receiver configured)
    {
        Assert.True(configured.SaveAsFile(ConfigPath).IsSuccess);
        // The running gateway is the one loaded from the file, not the configured instance. The
        // test therefore covers the saved form, and Dispose stops this loaded one.
        var res = WGM_ModalityFactory.LoadGateway(ConfigPath, Factory, out Gateway);
        Assert.True(res.IsSuccess, res.ErrorMessage);
        Gateway!.StartGateway(null);
    }

    /// <summary>
    /// The files that the outbound document's instances name.
    /// </summary>
    protected string[] OutboundInstances()
    {
        Assert.True(WME_DocFactory.LoadDocument(Assert.Single(Util.Files(Outbound, "*.xml")), out WME_MedicalDoc doc).IsSuccess);
        // Exactly one outbound XML may exist. Each instance is expected to carry a full path.
        return [.. doc.Study.Instances.Select(i => i.FullPath!)];
    }

    /// <summary>
    /// Backed-up files carry a '^' in their names. A count above 1 lets a test wait until several
    /// inputs have been processed.
    /// </summary>
    protected bool BackedUp(int count = 1) => Util.Files(Backup, "*^*").Length >= count;

    protected static void SendTcp(int port, byte[] data)
    {
        using TcpClient client = new();
        // Connecting is retried until the server listens. After writing, the client sleeps 2.5 s,
        // longer than the 1-second inactivity Create sets, before it is disposed.
        Assert.True(Util.WaitFor(() => { try { client.Connect("127.0.0.1", port); return true; } catch { return false; } }, 10));
        client.GetStream().Write(data, 0, data.Length);
        Thread.Sleep(2500);
    }
}
