/*
 * Tests the gateway for an eye-pressure record sent over TCP, end to end, and its parser directly
 * through Probe, a subclass that exposes the protected stream parser. It also tests a polling
 * gateway that joins solid-colour PNG images with one meta XML into a single document with
 * per-image outputs. Std2 builds the record text for both paths, and Png writes the input images.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using GARTEFEN.WildRose.Gateway.PT001.Topcon.Module;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging.Abstractions;

namespace Modality.Tests;

/// <summary>
/// Topcon CT800 records over TCP and COSMED Quark CPET images with their meta XML.
/// </summary>
public sealed class TopconCosmedTests : GatewayFixture
{
    /// <summary>
    /// An STD2 record: header, model, ID, work ID, name, machine ID, date, one line per eye, end.
    /// </summary>
    private static string Std2(bool bothEyes = true)
    {
        // The eye line is fixed width: the label left-aligned in 2 characters, three readings
        // right-aligned in 5, a "*" in 3 and the average in 4. The right eye gives "R    15   16
        // 17  *  16". The stamp "'24/05/17 PM 03:25" is read as 17 May 2024 at 15:25.
        List<string> lines = ["@CT800", "CT-800    V1.00", "TP0001", "W01", "HONG", "M1", "'24/05/17 PM 03:25", $"{"R",-2}{15,5}{16,5}{17,5}{"*",3}{16,4}"];
        if (bothEyes) lines.Add($"{"L",-2}{18,5}{19,5}{20,5}{"*",3}{19,4}");
        lines.Add("END");
        // Lines end with CRLF, including the line after END.
        return string.Join("\r\n", lines) + "\r\n";
    }

    private sealed class Probe() : Topcon_CT800Parser(NullLogger.Instance)
    {
        /// <summary>
        /// The text is wrapped as ASCII bytes in a memory stream, the same form the TCP receiver
        /// passes to the parser.
        /// </summary>
        public WME_MeasurementDoc? Parse(string text) => OnParseRawStream(new MemoryStream(Encoding.ASCII.GetBytes(text)));
    }

    [Fact]
    public void CT800_STD2_record_over_TCP_gives_the_measurement_document_image_and_PDF()
    {
        int port = Util.FreePort();
        Start(Create(EW_Vendor.Topcon, "CT800", EW_ReceiverType.TCPServer, port));
        // SendTcp blocks for 2.5 s after writing, so the record is complete before the wait for a
        // backup begins.
        SendTcp(port, Encoding.ASCII.GetBytes(Std2()));

        Assert.True(Util.WaitFor(() => BackedUp()), Log.ToString());
        string xml = Assert.Single(Util.Files(Out, "*_GARTEFEN.xml"));
        Assert.True(WME_DocFactory.LoadDocument(xml, out WME_MedicalDoc doc).IsSuccess);
        WME_MeasurementDoc meas = Assert.IsType<WME_MeasurementDoc>(doc);
        Assert.Equal(("TP0001", "HONG"), (meas.Patient.Id, meas.Patient.Name.GivenName));
        // The stored averages come from the last column of each eye line: 16 for the right eye and
        // 19 for the left.
        Assert.Equal("16", meas.Measurement.FindItem("IOP/Right/Average")!.Value);
        Assert.Equal("19", meas.Measurement.FindItem("IOP/Left/Average")!.Value);
        Assert.Equal(new DateTime(2024, 5, 17, 15, 25, 0), meas.Study.TestStartDate);

        string name = xml[..^"_GARTEFEN.xml".Length];
        using (Bitmap png = new(name + ".png")) Assert.True(png.Width > 300);
        Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(name + ".pdf"), 0, 4));
        // pdftotext writes to standard output when the target is "-". The PM stamp must show as
        // 15:25 in 24-hour form.
        Assert.Contains("TIME 15:25", Util.Run("pdftotext", $"\"{name}.pdf\" -"));
        // Study time (0008,0030) is HHMMSS, so 15:25 becomes 152500.
        Assert.Contains("[152500]", Util.Run("dcmdump", $"+P 0008,0030 \"{name}.dcm\""));
    }

    [Fact]
    public void CT800_STD2_reads_the_stamp_minutes_the_model_and_one_eye()
    {
        WME_MeasurementDoc doc = new Probe().Parse(Std2(bothEyes: false))!;

        Assert.Equal(new DateTime(2024, 5, 17, 15, 25, 0), doc.Study.TestStartDate);
        // The model is the text before the version on the record's second line, with the padding
        // removed.
        Assert.Equal("CT-800", doc.Study.TestDevice.Model);
        // With only the right-eye line, the IOP group has a single child.
        Assert.Single(doc.Measurement.FindItem("IOP")!.Children);
    }

    [Fact]
    public void CT800_other_formats_give_no_document()
    {
        // A different header line, or no header line at all, makes the parser return null instead
        // of a document.
        Assert.Null(new Probe().Parse("@S50\r\nA\r\nB\r\n"));
        Assert.Null(new Probe().Parse("A\r\nB\r\nC\r\n"));
    }

    // ---------------------------------------------------------------- COSMED

    private static void Png(string path, Color color)
    {
        using Bitmap bmp = new(120, 80);
        // The Graphics object is disposed before Save, so all drawing is finished when the file is
        // written.
        using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
        bmp.Save(path, ImageFormat.Png);
    }

    [Fact]
    public void QuarkCPET_images_and_meta_XML_give_one_document_with_the_images_and_outputs()
    {
        Start(Create(EW_Vendor.COSMED, "QuarkCPET", EW_ReceiverType.Polling));
        Png(Path.Combine(In, "cpet_1.png"), Color.Red);
        Png(Path.Combine(In, "cpet_2.png"), Color.Blue);
        File.WriteAllText(Path.Combine(In, "cpet.xml"), """
            <CPET>
              <Patient><ID>CP77</ID><LastName>Kim</LastName><FirstName>Minsu</FirstName><BirthDate>1980-02-03</BirthDate><Gender>M</Gender></Patient>
              <Test><Date>2024-05-17</Date><Time>10:11:12</Time><AccessionNumber>A55</AccessionNumber><Protocol>Ramp 20W</Protocol></Test>
            </CPET>
            """);

        // The two images and the XML each leave one backup file, so three backups mean the whole
        // bundle was processed.
        Assert.True(Util.WaitFor(() => BackedUp(3)), Log.ToString());
        string xml = Assert.Single(Util.Files(Out, "*_GARTEFEN.xml"));
        Assert.True(WME_DocFactory.LoadDocument(xml, out WME_MedicalDoc doc).IsSuccess);
        Assert.Equal(("CP77", "Minsu", "A55"), (doc.Patient.Id, doc.Patient.Name.FirstName, doc.Prescription.AccessionNumber));
        Assert.Equal(new DateTime(2024, 5, 17, 10, 11, 12), doc.Study.TestStartDate);
        // Instance file names carry a prefix before '^'. The last part is the original name, and
        // the names are sorted because their order is not fixed.
        Assert.Equal(["cpet_1.png", "cpet_2.png"], doc.Study.Instances.Select(i => i.FileName.Split('^').Last()).OrderBy(n => n));

        // Each image gives its own PNG and DICOM output named after the patient ID, while the
        // document gives a single PDF. The input folder must be empty afterwards.
        Assert.Equal(2, Util.Files(Out, "CP77_*.png").Length);
        Assert.Equal(2, OutboundInstances().Count(File.Exists));
        Assert.Single(Util.Files(Out, "CP77_*.pdf"));
        string[] dcm = Util.Files(Out, "CP77_*.dcm");
        Assert.Equal(2, dcm.Length);
        Assert.Contains("[CP77]", Util.Run("dcmdump", $"+P 0010,0020 \"{dcm[0]}\""));
        Assert.Empty(Util.Files(In, "*"));
    }
}
