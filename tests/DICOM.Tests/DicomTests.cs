/*
 * Builds DICOM objects from one filled ECG document and writes them to files. The files are
 * checked with dcmtk's dcmdump and dcmj2pnm, and read back into entities. The SCU's echo, store
 * and worklist find are exercised against dcmtk peers (storescp, wlmscpfs) on free loopback ports.
 * Dcmtk wraps running those tools, making temp folders and ports, and writing worklist items.
 * NewEcgDoc is the shared input, so the expected tag values in the assertions come from the values
 * it sets.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using GARTEFEN.WildRose.DICOM.Module;
using GARTEFEN.WildRose.DICOM.Utility;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;

namespace DICOM.Tests;

/// <summary>
/// The DICOM jobs as the gateways and the worklist run them: files checked with dcmdump, network calls
/// against dcmtk peers on free loopback ports.
/// </summary>
public class DicomTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own folder, which
    /// Dispose deletes with everything in it.
    /// </summary>
    readonly string _Dir = Dcmtk.NewFolder();

    public void Dispose() => Directory.Delete(_Dir, true);

    /// <summary>
    /// Fills every lead except Unknown with 1000 samples of (int)lead × 10 − i % 50. For a lead
    /// value of 3 this gives 30, 29, … −19 and then repeats from 30 at i = 50, so each lead has its
    /// own offset.
    /// </summary>
    static WME_ECGDoc NewEcgDoc()
    {
        var doc = new WME_ECGDoc();
        doc.Patient.Id = "PID001";
        doc.Patient.Name.FamilyName = "Doe";
        doc.Patient.Name.GivenName = "John";
        doc.Patient.Gender = EW_Gender.Male;
        doc.Patient.BirthDay = new DateTime(1970, 1, 2);
        doc.Study.TestStartDate = new DateTime(2026, 12, 13, 9, 30, 15);
        doc.Prescription.AccessionNumber = "ACC001";
        doc.AddDiagnosis("Sinus rhythm");
        doc.ECGData.SamplingRate = 500;
        doc.ECGData.SampleCount = 1000;
        foreach (EW_ECGLead lead in Enum.GetValues(typeof(EW_ECGLead)))
        {
            if (lead == EW_ECGLead.Unknown) continue;
            var wave = new WME_ECGWave(lead, 1000);
            for (int i = 0; i < 1000; i++) wave.WaveData[i] = (short)((int)lead * 10 - i % 50);
            doc.ECGData.Leads.Add(wave);
        }
        return doc;
    }

    /// <summary>
    /// dcmdump's text listing of the file, which the assertions match with regular expressions.
    /// </summary>
    string Dump(string path) => Dcmtk.Run("dcmdump", $"\"{path}\"");

    /// <summary>
    /// Counts the non-overlapping matches of the pattern in the text.
    /// </summary>
    static int Count(string text, string pattern) => Regex.Matches(text, pattern).Count;

    [Fact]
    public void TwelveLeadEcgWaveform_ToDicom_WritesPatientStudySeriesChannelsAndAnnotations()
    {
        var dicom = WD_Dicom.NewTwelveLeadECGWaveform(NewEcgDoc());
        string path = Path.Combine(_Dir, "ecg.dcm");
        dicom.ToDicom(path);

        string dump = Dump(path);
        // dcmdump prints the names of the SOP class and the transfer syntax after "=".
        Assert.Contains("=TwelveLeadECGWaveformStorage", dump);
        Assert.Contains("=LittleEndianExplicit", dump);
        // The PN value joins family and given name with ^, family first.
        Assert.Matches(@"\(0010,0010\) PN \[Doe\^John\]", dump);
        Assert.Matches(@"\(0010,0020\) LO \[PID001\]", dump);
        // DA values are YYYYMMDD, taken from the DateTime fields set in NewEcgDoc.
        Assert.Matches(@"\(0010,0030\) DA \[19700102\]", dump);
        Assert.Matches(@"\(0010,0040\) CS \[M\]", dump);
        Assert.Matches(@"\(0008,0020\) DA \[20261213\]", dump);
        Assert.Matches(@"\(0008,0060\) CS \[ECG\]", dump);
        // Study and series instance UIDs must be present and made only of digits and dots.
        Assert.Matches(@"\(0020,000d\) UI \[[0-9.]+\]", dump);
        Assert.Matches(@"\(0020,000e\) UI \[[0-9.]+\]", dump);
        // The waveform has 12 channels, 1000 samples per channel and a 500 Hz sampling frequency,
        // as set in NewEcgDoc.
        Assert.Matches(@"\(003a,0005\) US 12 ", dump);
        Assert.Matches(@"\(003a,0010\) UL 1000 ", dump);
        Assert.Matches(@"\(003a,001a\) DS \[500\]", dump);
        // 12 channel definitions, each with its lead code in the MDC scheme.
        Assert.Equal(12, Count(dump, @"\(003a,0208\) SQ"));
        // Skip(1) drops the text before the first channel definition. Each remaining piece must
        // show an item, then a code value, then the MDC coding scheme on the lines after it.
        foreach (string channel in dump.Split(["(003a,0208) SQ"], StringSplitOptions.None).Skip(1))
            Assert.Matches(@"^.*\n\s*\(fffe,e000\).*\n\s*\(0008,0100\) SH \[[^\]]+\].*\n\s*\(0008,0102\) SH \[MDC\]", channel);
        // Each code meaning is "Lead " followed by one of the 12 standard lead names.
        Assert.Equal(12, Count(dump, @"\(0008,0104\) LO \[Lead (I|II|III|aV[RLF]|V[1-6])\]"));
        Assert.Matches(@"\(0070,0006\) ST \[Sinus rhythm\]", dump);
        // One annotation per diagnosis (group 0) and one per measurement type (group 1).
        Assert.Equal(1, Count(dump, @"\(0040,a180\) US 0 "));
        Assert.Equal(Enum.GetValues(typeof(EW_ECGAnnType)).Length, Count(dump, @"\(0040,a180\) US 1 "));
        // Interleaved samples: 12 channels x 1000 samples x 2 bytes.
        Assert.Matches(@"\(5400,1010\) OW .*# 24000,", dump);
        // UIDs made in the same millisecond still differ, so two exams never share a study.
        Assert.NotEqual(new WDU_UID().StudyUID, new WDU_UID().StudyUID);
        // So do 500 random-style UIDs.
        var random = new WDU_UID() { Style = WDU_UID.EWD_UIDStyle.Random };
        // Distinct returning 500 means none of the 500 UIDs repeats.
        Assert.Equal(500, Enumerable.Range(0, 500).Select(_ => random.NewUID()).Distinct().Count());
    }

    /// <summary>
    /// A 64 × 48 white bitmap with a red ellipse, saved as JPEG or BMP depending on the extension.
    /// </summary>
    string MakeImage(string ext)
    {
        string image = Path.Combine(_Dir, "page." + ext);
        using var bmp = new Bitmap(64, 48);
        using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.FillEllipse(Brushes.Red, 8, 8, 40, 30); }
        bmp.Save(image, ext == "jpg" ? ImageFormat.Jpeg : ImageFormat.Bmp);
        return image;
    }

    /// <summary>
    /// JPEG input keeps its compressed JPEG Baseline syntax with a YBR photometric value; BMP input
    /// is stored uncompressed as RGB.
    /// </summary>
    [Theory]
    [InlineData("jpg", "=JPEGBaseline", "YBR_")]
    [InlineData("bmp", "=LittleEndianExplicit", "RGB")]
    public void SecondaryCapture_FromImage_WritesDecodablePixelData(string ext, string transferSyntax, string photometric)
    {
        var dicom = WD_Dicom.NewSecondaryCapture(NewEcgDoc(), MakeImage(ext));
        string path = Path.Combine(_Dir, "sc.dcm");
        dicom.ToDicom(path);

        string dump = Dump(path);
        Assert.Contains("=SecondaryCaptureImageStorage", dump);
        Assert.Contains(transferSyntax, dump);
        // Rows 48 and Columns 64 match the bitmap's height and width.
        Assert.Matches(@"\(0028,0010\) US 48 ", dump);
        Assert.Matches(@"\(0028,0011\) US 64 ", dump);
        Assert.Contains($"(0028,0004) CS [{photometric}", dump);
        Assert.Matches(@"\(7fe0,0010\) OB ", dump);
        // dcmtk decodes the pixel data into a 64x48 image.
        string png = Path.Combine(_Dir, "sc.png");
        // +on asks for PNG output; if dcmtk cannot decode the pixel data, no PNG is written and
        // the Bitmap constructor below throws.
        Dcmtk.Run("dcmj2pnm", $"+on \"{path}\" \"{png}\"");
        using var decoded = new Bitmap(png);
        Assert.Equal(new Size(64, 48), decoded.Size);
    }

    [Fact]
    public void FromDicom_ReadsWrittenFileBackIntoEntities()
    {
        var written = WD_Dicom.NewTwelveLeadECGWaveform(NewEcgDoc());
        string path = Path.Combine(_Dir, "ecg.dcm");
        written.ToDicom(path);

        // Reads the file just written, so every value can be checked against the writer's object
        // or NewEcgDoc.
        var read = WD_Dicom.FromDicom(path);
        Assert.Equal("Doe", read.Patient.PatientName.Value.LastName);
        Assert.Equal("John", read.Patient.PatientName.Value.FirstName);
        Assert.Equal("PID001", read.Patient.PatientID.GetValue());
        Assert.Equal(new DateTime(1970, 1, 2), read.Patient.PatientBirthDate.Value.DateValue);
        Assert.Equal(written.Study.StudyInstanceUID.GetValue(), read.Study.StudyInstanceUID.GetValue());
        // The study time is the time part of TestStartDate.
        Assert.Equal(new TimeSpan(9, 30, 15), read.Study.StudyTime.Value.TimeValue);
        // The writer stores the accession number as the study ID.
        Assert.Equal("ACC001", read.Study.StudyID.GetValue());
        Assert.Equal(written.Series.SeriesInstanceUID.GetValue(), read.Series.SeriesInstanceUID.GetValue());
        Assert.Equal("ECG", read.Modality.Modality.GetValue());
        Assert.Equal(written.MediaStorageSOPInstanceUID, read.MediaStorageSOPInstanceUID);
        // The UID of the Explicit VR Little Endian transfer syntax.
        Assert.Equal("1.2.840.10008.1.2.1", read.Meta.TransferSyntaxUID.GetValue());
        Assert.Equal("GARTEFEN-SCU", read.Meta.SourceAETitle.GetValue());
    }

    [Fact]
    public void Echo_StorescpAnswers_RefusedPortFails()
    {
        // Leaving the using block stops the peer, so later connections to this port are refused.
        int port = Dcmtk.FreePort();
        using (Dcmtk.Listen("storescp", "-aet PACS", port))
        {
            Assert.True(WD_DicomSCU.TryEcho(new WD_ConnectionInfo("PACS", "127.0.0.1", port, "WRTEST")).IsSuccess);
        }

        var sw = Stopwatch.StartNew();
        // A second free port with nothing listening. The connection is refused at once, so the
        // call must fail within 5 s instead of waiting for a timeout.
        var refused = WD_DicomSCU.TryEcho(new WD_ConnectionInfo("PACS", "127.0.0.1", Dcmtk.FreePort(), "WRTEST"));
        Assert.True(refused.IsFailed);
        Assert.Contains("refused", refused.ErrorMessage, StringComparison.OrdinalIgnoreCase);
        Assert.True(sw.Elapsed < TimeSpan.FromSeconds(5), $"refused echo took {sw.Elapsed}");
    }

    [Fact]
    public void Echo_PeerThatNeverAnswers_FailsWithTimeoutAfterWallClock()
    {
        // Port 0 lets the OS choose. The listener takes connections into its backlog but never
        // answers, so the association request gets no reply.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        // The timeout is static and shared, so the old value is restored in finally.
        int saved = WD_DicomSCU.ResponseTimeoutSeconds;
        try
        {
            WD_DicomSCU.ResponseTimeoutSeconds = 2;
            var sw = Stopwatch.StartNew();
            var result = WD_DicomSCU.TryEcho(new WD_ConnectionInfo("PACS", "127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port, "WRTEST"));
            Assert.True(result.IsFailed);
            Assert.IsType<TimeoutException>(result.Error);
            // Failing in under 4 s, twice the 2-second setting, shows the wait is limited by
            // elapsed time.
            Assert.True(sw.Elapsed < TimeSpan.FromSeconds(4), $"echo took {sw.Elapsed}");
        }
        finally
        {
            WD_DicomSCU.ResponseTimeoutSeconds = saved;
            silent.Stop();
        }
    }

    [Fact]
    public void Store_EcgAndJpegToStorescp_FilesArrive()
    {
        int port = Dcmtk.FreePort();
        string inbox = Directory.CreateDirectory(Path.Combine(_Dir, "inbox")).FullName;
        var dicom = WD_Dicom.NewTwelveLeadECGWaveform(NewEcgDoc());
        var jpeg = WD_Dicom.NewSecondaryCapture(NewEcgDoc(), MakeImage("jpg"));
        // +xa makes storescp accept all the transfer syntaxes it supports, and -od sets the folder
        // where received files are written.
        using (Dcmtk.Listen("storescp", $"+xa -aet PACS -od \"{inbox}\"", port))
        {
            var conn = new WD_ConnectionInfo("PACS", "127.0.0.1", port, "WRTEST");
            var result = dicom.TrySendDicom(conn);
            // On failure, the SCU's error message is shown in the test output.
            Assert.True(result.IsSuccess, result.ErrorMessage);
            // A compressed image is proposed and sent in its JPEG transfer syntax.
            result = jpeg.TrySendDicom(conn);
            Assert.True(result.IsSuccess, result.ErrorMessage);
        }

        // storescp names each file after its SOP class (SC for secondary capture) and instance UID.
        var files = Directory.GetFiles(inbox).Select(Path.GetFileName).ToList();
        Assert.Equal(2, files.Count);
        string sc = files.Single(f => f.StartsWith("SC."));
        Assert.Contains("=JPEGBaseline", Dump(Path.Combine(inbox, sc)));
        // The other received file is the ECG waveform.
        string received = Path.Combine(inbox, files.Single(f => f != sc));
        string sent = Path.Combine(_Dir, "sent.dcm");
        // The same object is written locally to compare with what storescp stored.
        dicom.ToDicom(sent);
        // Same elements and values; storescp writes its own meta header and explicit sequence lengths.
        static string Body(string dump) => string.Join("\n", dump.Substring(dump.IndexOf("# Dicom-Data-Set")).Split('\n')
            .Where(l => !l.Contains("(fffe,e")).Select(l => Regex.Replace(l, @"\(Sequence with .*|#.*", string.Empty).TrimEnd()));
        Assert.Equal(Body(Dump(sent)), Body(Dump(received)));
    }

    [Fact]
    public void Find_WorklistFromWlmscpfs_ReturnsMatchingItemsOnly()
    {
        // wlmscpfs takes a data folder with one subfolder per called AE title, so -dfp gets the
        // parent of WLAE.
        string wlFolder = Directory.CreateDirectory(Path.Combine(_Dir, "worklist", "WLAE")).FullName;
        File.WriteAllText(Path.Combine(wlFolder, "lockfile"), string.Empty); // wlmscpfs locks the folder through it
        var today = DateTime.Today;
        Dcmtk.WriteWorklistItem(wlFolder, "PID001", "Doe^Jane", "F", today);
        Dcmtk.WriteWorklistItem(wlFolder, "PID002", "Roe^Rich", "F", today);
        // This item lies ten days before today, so today's date range must leave it out.
        Dcmtk.WriteWorklistItem(wlFolder, "PID003", "Poe^Old", "F", today.AddDays(-10));

        int port = Dcmtk.FreePort();
        using var peer = Dcmtk.Listen("wlmscpfs", $"-dfp \"{Path.GetDirectoryName(wlFolder)}\"", port);
        var conn = new WD_ConnectionInfo("WLAE", "127.0.0.1", port, "WRTEST");

        // A range of today only matches the first two items.
        var all = WD_DicomSCU.Find(conn, new WD_MWLItem { StartDate = today, EndDate = today });
        Assert.Equal(new[] { "PID001", "PID002" }, all.Select(i => i.PatientID).OrderBy(i => i));

        // Adding a patient ID narrows the result to that one item.
        var item = Assert.Single(WD_DicomSCU.Find(conn, new WD_MWLItem { StartDate = today, EndDate = today, PatientID = "PID001" }));
        Assert.Equal("Doe^Jane", item.PatientName);
        Assert.Equal(EW_Gender.Female, item.PatientGender);
        Assert.Equal(new DateTime(1970, 1, 2), item.PatinetDOB);
        // The written item's accession and procedure IDs follow its patient ID.
        Assert.Equal("ACC-PID001", item.AccessionNo);
        Assert.Equal("RP-PID001", item.ProcedureID);
        Assert.Equal("Smith^Ann", item.RequestDoctor);
        Assert.Equal("CARDIO", item.RequestDepartment);
        Assert.Equal("ECG", item.Modality);
        // The scheduled start comes back as 09:30 on today's date.
        Assert.Equal(today.AddHours(9.5), item.StartDate);

        // No match gives an empty result, not an exception.
        Assert.Empty(WD_DicomSCU.Find(conn, new WD_MWLItem { StartDate = today, EndDate = today, PatientID = "NOBODY" }));
    }
}
