/*
 * Tests that a resting-ECG XML document with XLI-encoded leads, fed through a polled folder or an
 * HTTP POST, is parsed, backed up and turned into four outputs whose leads match the encoded
 * samples. It also tests that an unparseable file is only logged and backed up, that the factory
 * lists the models with their receiver types, and that the XLI expansion returns the stored leads
 * and derives the limb leads. Each gateway test builds a gateway with Create, restarts it from its
 * saved config with Start, and feeds input. It then waits for a backup file, which is the sign
 * that the input was processed, before it checks anything. CheckOutputs is shared by the feed
 * paths, so folder and HTTP input must give the same results.
 */
using System.Drawing;
using System.Net.Http;
using System.Text;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.PT001.Philips.Module;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WEnum;

namespace Modality.Tests;

/// <summary>
/// Philips gateways: the resting-ECG XML with its XLI waveform through the polled folder, TCP and
/// HTTP, and the XLI expansion itself.
/// </summary>
public sealed class PhilipsTests : GatewayFixture
{
    /// <summary>
    /// GARTEFEN XML with the 12 encoded leads, PNG, PDF and a DICOM waveform with the same samples.
    /// </summary>
    private void CheckOutputs()
    {
        // Exactly one document must be written. Its name begins with the patient ID and an
        // underscore, and cutting off the document suffix gives the base path that the PNG, PDF
        // and DICOM files share.
        string xml = Assert.Single(Util.Files(Out, "*_GARTEFEN.xml"));
        Assert.StartsWith(PhilipsEcg.PatientId + "_", Path.GetFileName(xml));
        string name = Path.Combine(Out, Path.GetFileName(xml)[..^"_GARTEFEN.xml".Length]);

        Assert.True(WME_DocFactory.LoadDocument(xml, out WME_MedicalDoc doc).IsSuccess);
        WME_ECGDoc ecg = Assert.IsType<WME_ECGDoc>(doc);
        // Heart rate 64 and 500 Hz are the values the gateway must read from the sample XML.
        // Comparing tuples shows all four values at once when one of them differs.
        Assert.Equal((PhilipsEcg.PatientId, 64, 500, PhilipsEcg.Samples), (ecg.Patient.Id, ecg.HeartRate, ecg.ECGData.SamplingRate, ecg.ECGData.SampleCount));
        Assert.Equal(PhilipsEcg.Leads, ecg.ECGData.Leads.Select(l => l.Lead.ToString()));
        // Each lead is compared sample by sample, so any XLI decoding error fails here rather than
        // only in the XLI tests.
        for (int k = 0; k < 12; k++) Assert.Equal(PhilipsEcg.Wave(k), ecg.ECGData.Leads[k].WaveData);

        using (Bitmap png = new(name + ".png"))
        {
            HashSet<int> colors = [];
            // Samples every 7th pixel along the middle row. A blank page, or a background with one
            // grid colour, gives at most two distinct colours, so more than two means a trace or
            // text was drawn.
            for (int x = 0; x < png.Width; x += 7) colors.Add(png.GetPixel(x, png.Height / 2).ToArgb());
            Assert.True(colors.Count > 2, "image has no drawing");
        }
        Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(name + ".pdf"), 0, 4));

        // dcmdump prints only the two requested tags, and each value appears in brackets, so both
        // the patient ID and ACC-9 are matched as whole values.
        string dump = Util.Run("dcmdump", $"+P 0010,0020 +P 0020,0010 \"{name}.dcm\"");
        Assert.Contains($"[{PhilipsEcg.PatientId}]", dump);
        Assert.Contains("[ACC-9]", dump);
        // The DICOM waveform is interleaved: sample s of lead k sits at s * 12 + k. With N samples
        // per lead the array holds 12 * N values, and each lead is read back by stepping through
        // it 12 at a time.
        short[] wave = TestFiles.DicomWaveform(name + ".dcm");
        Assert.Equal(12 * PhilipsEcg.Samples, wave.Length);
        for (int k = 0; k < 12; k++)
            Assert.Equal(PhilipsEcg.Wave(k), Enumerable.Range(0, PhilipsEcg.Samples).Select(s => wave[s * 12 + k]));
    }

    [Fact]
    public void TC70_polled_folder_file_gives_the_outputs_with_the_encoded_leads()
    {
        Start(Create(EW_Vendor.Philips, "TC70", EW_ReceiverType.Polling));
        File.WriteAllText(Path.Combine(In, "ecg.xml"), PhilipsEcg.Xml());

        // Log's text becomes the failure message, so a timeout shows what the gateway logged.
        Assert.True(Util.WaitFor(() => BackedUp()), Log.ToString());
        CheckOutputs();
    }

    [Fact]
    public void TC30_HTTP_post_is_acknowledged_in_UTF16_and_gives_the_outputs()
    {
        int port = Util.FreePort();
        Start(Create(EW_Vendor.Philips, "TC30", EW_ReceiverType.Http, port));

        using HttpClient client = new() { Timeout = TimeSpan.FromSeconds(20) };
        string Post()
        {
            HttpResponseMessage? response = null;
            // A new request message is built on every attempt because an HttpRequestMessage cannot
            // be sent twice. Attempts repeat until the listener accepts a connection.
            Assert.True(Util.WaitFor(() =>
            {
                // The listener is bound to localhost: the request goes to 127.0.0.1 under that host name.
                HttpRequestMessage post = new(HttpMethod.Post, $"http://127.0.0.1:{port}/gartefen/gateway.dll")
                {
                    Content = new StringContent(PhilipsEcg.Xml(), Encoding.UTF8, "text/xml"),
                };
                post.Headers.Host = $"localhost:{port}";
                // A failed attempt is logged with its innermost exception, since .Result wraps the
                // error, so a final timeout message explains why no connection was made.
                try { response = Task.Run(() => client.SendAsync(post)).Result; return true; } catch (Exception e) { Log.Lines.Enqueue("POST: " + e.GetBaseException().Message); return false; }
            }, 10), Log.ToString());
            // response is set whenever WaitFor returned true, so the null-forgiving operator holds
            // after a passing wait.
            Assert.Equal(200, (int)response!.StatusCode);
            Assert.Equal("utf-16", response.Content.Headers.ContentType!.CharSet);
            // The body is read as raw bytes and decoded as UTF-16 little endian, so the check
            // covers the bytes actually sent and not only the declared charset.
            return Encoding.Unicode.GetString(Task.Run(() => response.Content.ReadAsByteArrayAsync()).Result);
        }

        string ack = Post();
        // Error code 0 acknowledges the document. The XML declaration must name UTF-16 to match
        // the charset header.
        Assert.Contains("<errorcode>0</errorcode>", ack);
        Assert.Contains("encoding=\"UTF-16\"", ack);
        Assert.True(Util.WaitFor(() => BackedUp()), Log.ToString());
        CheckOutputs();

        // The listener still answers once a document has been parsed.
        Assert.Equal(ack, Post());
        // The second post must give a second backup file, which shows the listener handled it and
        // did not just answer.
        Assert.True(Util.WaitFor(() => BackedUp(2)), Log.ToString());
    }

    [Fact]
    public void Unreadable_file_is_logged_and_backed_up()
    {
        Start(Create(EW_Vendor.Philips, "TC35", EW_ReceiverType.Polling));
        File.WriteAllText(Path.Combine(In, "bad.xml"), "no XML at all");

        Assert.True(Util.WaitFor(() => BackedUp()), Log.ToString());
        // Parsing fails before any output is made, and the failure is logged at error level with
        // this prefix.
        Assert.Contains(Log.Lines, l => l.StartsWith("[Error] Failed to transform script"));
        // Backups are filed under year, month and day folders for today's date. The backup name
        // holds a '^' before the original file name, and its content is copied unchanged.
        string day = Path.Combine(Backup, DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd"));
        Assert.Equal("no XML at all", File.ReadAllText(Assert.Single(Util.Files(day, "*^bad.xml"))));
        Assert.Empty(Util.Files(Out, "*"));
    }

    [Fact]
    public void Factory_lists_the_Philips_models_by_the_names_they_stamp()
    {
        // Assert.Equal on sequences checks order too, so both the model names and the receiver
        // types must come back in exactly this order.
        Assert.Equal(["TC30", "TC35", "TC70", "TRIM3"], WGM_ModalityFactory.GetModelList(EW_Vendor.Philips).Select(m => m.Name));
        foreach (string model in new[] { "TC30", "TC35", "TC70", "TRIM3" })
        {
            Assert.Equal([EW_ReceiverType.RS232, EW_ReceiverType.TCPServer, EW_ReceiverType.Polling, EW_ReceiverType.Http],
                WGM_ModalityFactory.GetAvailableTypes(EW_Vendor.Philips, model));
        }
    }

    // ---------------------------------------------------------------- XLI

    [Fact]
    public void XLI_expansion_gives_back_every_sample_and_derives_the_limb_leads()
    {
        // The seven samples include negative values and odd sums, so the halving in the derived
        // leads has to truncate toward zero.
        short[] i = [10, 12, 15, 30, -4, 7, 7], ii = [-3, 0, 40, 41, 38, -20, 5], v1 = [100, 90, 85, 86, 88, 90, 200];

        var leads = Philips_XLI.Expand2(PhilipsEcg.Xli(i, ii, v1), ["I", "II", "V1"]);

        Assert.Equal(i, leads[(int)EW_ECGLead.I]);
        Assert.Equal(ii, leads[(int)EW_ECGLead.II]);
        Assert.Equal(v1, leads[(int)EW_ECGLead.V1]);
        // III = II − I, aVR = −(I + II) / 2, aVL = (I − III) / 2 and aVF = (II + III) / 2, all
        // with integer division. For the first sample, I = 10 and II = −3 give III = −13, aVR = −7
        // / 2 = −3, aVL = 23 / 2 = 11 and aVF = −16 / 2 = −8.
        short[] iii = [.. ii.Select((v, k) => (short)(v - i[k]))];
        Assert.Equal(iii, leads[(int)EW_ECGLead.III]);
        Assert.Equal(i.Select((v, k) => (short)(-(v + ii[k]) / 2)), leads[(int)EW_ECGLead.aVR]);
        Assert.Equal(i.Select((v, k) => (short)((v - iii[k]) / 2)), leads[(int)EW_ECGLead.aVL]);
        Assert.Equal(ii.Select((v, k) => (short)((v + iii[k]) / 2)), leads[(int)EW_ECGLead.aVF]);
    }

    [Fact]
    public void XLI_expansion_drops_unknown_labels_and_stops_at_the_label_count()
    {
        short[] a = [1, 2, 3, 4], b = [5, 6, 7, 8], c = [9, 9, 9, 9];

        var leads = Philips_XLI.Expand2(PhilipsEcg.Xli(a, b, c), ["V2", "X9"]);

        Assert.Equal([(int)EW_ECGLead.V2], leads.Keys);
        Assert.Equal(a, leads[(int)EW_ECGLead.V2]);
    }
}
