/*
 * Runs the GARTEFEN Image and PDF gateways end to end through the fixture: each test creates a
 * polling receiver, sets its bundle filter and parser tokens before Start, drops input files into
 * In, waits until BackedUp holds, then loads the single *_GARTEFEN.xml document from Out and
 * checks it together with the image and DICOM outputs through dcmdump. The later tests call
 * WGC_NameParser and WC_TextParser directly to pin down how values are cut from file names and
 * from extracted text.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using Microsoft.Extensions.Logging.Abstractions;

namespace Modality.Tests;

/// <summary>
/// GARTEFEN Image and PDF gateways (bundles of files in a polled folder), and the name and text
/// parsers they take the document values from.
/// </summary>
public sealed class GartefenTests : GatewayFixture
{
    /// <summary>
    /// An empty Regex keeps the split piece as it is, as the PatientID case in the name-parser test
    /// expects.
    /// </summary>
    private static WGC_NameParser.Token Token(int index, EW_MetaItem item, string regex = "")
        => new() { Index = index, MetaItem = item, Regex = regex };

    /// <summary>
    /// Assert.Single fails if the gateway wrote no document or more than one, so every gateway test
    /// expects exactly one document per bundle.
    /// </summary>
    private WME_MedicalDoc Document()
    {
        string xml = Assert.Single(Util.Files(Out, "*_GARTEFEN.xml"));
        Assert.True(WME_DocFactory.LoadDocument(xml, out WME_MedicalDoc doc).IsSuccess);
        return doc;
    }

    [Fact]
    public void Image_bundle_named_by_the_pattern_gives_the_document_images_and_secondary_captures()
    {
        var r = Create(EW_Vendor.GARTEFENSolution, "Image", EW_ReceiverType.Polling);
        r.ConfigContainer.Get<WGC_BundlePolling>()!.Filter = "*.png";
        WGC_NameParser names = r.ConfigContainer.Get<WGC_NameParser>()!;
        // The file names below split into "P123", "Hong Gildong" and a counter; only the first two
        // pieces are mapped, and the counter only keeps the file names apart.
        names.Tokens[EW_MetaItem.PatientID] = Token(0, EW_MetaItem.PatientID);
        names.Tokens[EW_MetaItem.PatientName] = Token(1, EW_MetaItem.PatientName);
        Start(r);
        // Both files share the same patient ID and name, so the test expects them in one bundle;
        // the colors make the two images differ.
        foreach (var (file, color) in new[] { ("P123_Hong Gildong_1.png", Color.Green), ("P123_Hong Gildong_2.png", Color.Yellow) })
        {
            using Bitmap bmp = new(100, 60);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
            bmp.Save(Path.Combine(In, file), ImageFormat.Png);
        }

        // The log text becomes the failure message if the wait times out.
        Assert.True(Util.WaitFor(() => BackedUp(2)), Log.ToString());
        WME_MedicalDoc doc = Document();
        // The whole name piece lands in GivenName, and the two images become two study instances.
        Assert.Equal(("P123", "Hong Gildong", 2), (doc.Patient.Id, doc.Patient.Name.GivenName, doc.Study.Instances.Count));
        Assert.Equal(2, Util.Files(Out, "P123_*.png").Length);
        Assert.Equal(2, OutboundInstances().Count(File.Exists));
        string[] dcm = Util.Files(Out, "P123_*.dcm");
        Assert.Equal(2, dcm.Length);
        // dcmdump +P prints only the named tags: patient ID (0010,0020), patient name (0010,0010)
        // and modality (0008,0060), which must be SC for a secondary capture.
        string dump = Util.Run("dcmdump", $"+P 0010,0020 +P 0010,0010 +P 0008,0060 \"{dcm[0]}\"");
        Assert.Contains("[P123]", dump);
        Assert.Contains("Hong Gildong", dump);
        Assert.Contains("[SC]", dump);
        // One study and series for the bundle, instances 1 and 2.
        string[] ids = [.. dcm.OrderBy(f => f).Select(f => Util.Run("dcmdump", $"+P 0020,000d +P 0020,000e +P 0020,0013 \"{f}\""))];
        Assert.Contains("IS [1]", ids[0]);
        // Swapping "IS [1]" for "IS [2]" must reproduce the second dump exactly, so the study and
        // series UIDs of both files are identical.
        Assert.Equal(ids[0].Replace("IS [1]", "IS [2]"), ids[1]);
    }

    [Fact]
    public void PDF_with_the_hints_in_its_text_gives_the_document_values_and_outputs()
    {
        var r = Create(EW_Vendor.GARTEFENSolution, "PDF", EW_ReceiverType.Polling);
        r.ConfigContainer.Get<WGC_BundlePolling>()!.Filter = "*.pdf";
        WGC_TextParser text = r.ConfigContainer.Get<WGC_TextParser>()!;
        // MultiBlock false takes only the first block after the hint, so "P555" is cut before any
        // following text.
        text.Tokens[EW_MetaItem.PatientID] = new WC_TextParserToken { StartHint = "Patient ID:", MultiBlock = false, Pattern = EW_TextPattern.Text };
        // EndHint stops the name at "Sex:", leaving "Kim Minsu" from "Name: Kim Minsu  Sex: M".
        text.Tokens[EW_MetaItem.PatientName] = new WC_TextParserToken { StartHint = "Name:", EndHint = "Sex:" };
        text.Tokens[EW_MetaItem.TestDateTime] = new WC_TextParserToken { StartHint = "Date:", Pattern = EW_TextPattern.Date, DateFormat = "yyyy-MM-dd HH:mm" };
        Start(r);
        File.WriteAllBytes(Path.Combine(In, "report.pdf"), TestFiles.Pdf("Spirometry report", "Patient ID: P555", "Name: Kim Minsu  Sex: M", "Date: 2024-05-17 08:30"));

        Assert.True(Util.WaitFor(() => BackedUp()), Log.ToString());
        WME_MedicalDoc doc = Document();
        Assert.Equal(("P555", "Kim Minsu", new DateTime(2024, 5, 17, 8, 30, 0)), (doc.Patient.Id, doc.Patient.Name.GivenName, doc.Study.TestStartDate));
        // Cuts the "_GARTEFEN.xml" suffix off to get the base name that the gateway's other
        // outputs share.
        string name = Util.Files(Out, "*_GARTEFEN.xml")[0][..^"_GARTEFEN.xml".Length];
        // The PDF must come through byte for byte: the backup copy ending in "^report.pdf" equals
        // the output PDF.
        Assert.Equal(File.ReadAllBytes(Util.Files(Backup, "*^report.pdf")[0]), File.ReadAllBytes(name + ".pdf"));
        Assert.NotEmpty(Util.Files(Out, "P555_*.png"));
        // Exactly one outbound instance is an existing PNG, which is the rendered PDF page.
        Assert.Single(OutboundInstances(), p => File.Exists(p) && p.EndsWith(".png"));
        Assert.Contains("[P555]", Util.Run("dcmdump", $"+P 0010,0020 \"{Assert.Single(Util.Files(Out, "P555_*.dcm"))}\""));
    }

    // ---------------------------------------------------------------- name parser

    [Fact]
    public void Name_parser_takes_tokens_by_index_applies_the_regex_and_skips_what_is_missing()
    {
        Dictionary<EW_MetaItem, WGC_NameParser.Token> tokens = new()
        {
            [EW_MetaItem.PatientID] = Token(0, EW_MetaItem.PatientID),
            [EW_MetaItem.AccessionNumber] = Token(2, EW_MetaItem.AccessionNumber, @"ACC(\d+)"),
            [EW_MetaItem.PerformerID] = Token(3, EW_MetaItem.PerformerID, @"^Z"),
            [EW_MetaItem.TestDeviceCode] = Token(7, EW_MetaItem.TestDeviceCode),
        };

        // The pieces are "123", "Kim", "ACC0042" and "DrLee" after trimming; the regex group turns
        // "ACC0042" into "0042", "DrLee" fails "^Z" and is dropped, index 7 is past the end, and
        // unmapped "Kim" never appears.
        var items = WGC_NameParser.ParseName("123 - Kim - ACC0042 - DrLee", "-", tokens, null);

        Assert.Equal(new Dictionary<EW_MetaItem, string> { [EW_MetaItem.PatientID] = "123", [EW_MetaItem.AccessionNumber] = "0042" }, items);
        // When the delimiter does not occur, the whole name is piece 0, so "A_B" comes back
        // unchanged.
        Assert.Equal("A_B", WGC_NameParser.ParseName("A_B", " ", new() { [EW_MetaItem.PatientID] = Token(0, EW_MetaItem.PatientID) }, null)[EW_MetaItem.PatientID]);
    }

    [Fact]
    public void Name_parser_writes_the_values_into_the_document()
    {
        WGC_NameParser names = new() { Delimiter = "_" };
        names.Tokens[EW_MetaItem.PrescriptionCode] = Token(1, EW_MetaItem.PrescriptionCode);
        names.Tokens[EW_MetaItem.TestDateTime] = Token(2, EW_MetaItem.TestDateTime);
        WME_MedicalDoc doc = new();

        // One PrescriptionCode is expected to fill both the order's and the study's prescription,
        // and "20240517093000" is read as 09:30 on 17 May 2024.
        names.ParseName("X_ECG01_20240517093000", doc, NullLogger.Instance);

        Assert.Equal(("ECG01", "ECG01", new DateTime(2024, 5, 17, 9, 30, 0)), (doc.Prescription.Prescription.Code, doc.Study.Prescription.Code, doc.Study.TestStartDate));
    }

    // ---------------------------------------------------------------- text parser

    [Theory]
    [InlineData("Patient ID: 12345 Name: Lee", "Patient ID:", "", false, EW_TextPattern.Text, "12345")]
    [InlineData("Patient ID:  A1 B2   rest", "Patient ID:", "", true, EW_TextPattern.Text, "A1 B2")]
    [InlineData("Name: Kim Minsu Sex: M", "Name:", "Sex:", true, EW_TextPattern.Text, "Kim Minsu")]
    [InlineData("ID: X-9\nID: 77", "ID:", "", false, EW_TextPattern.Integer, "77")]
    [InlineData("ID:              far", "ID:", "", false, EW_TextPattern.Text, "")]
    [InlineData("Age 40", "Name:", "", true, EW_TextPattern.Text, "")]
    public void Text_parser_cuts_the_value_between_the_hints(string text, string start, string end, bool multi, EW_TextPattern pattern, string expected)
    {
        // The cases expect: one block after the hint without MultiBlock; several blocks up to a
        // wide gap with it; a cut at EndHint; Integer skipping "X-9" for the next "77"; and ""
        // when the value sits too far from the hint or the hint is absent.
        WC_TextParserToken token = new() { StartHint = start, EndHint = end, MultiBlock = multi, Pattern = pattern };

        Assert.Equal(expected, WC_TextParser.ParseToken(text, token));
    }

    [Fact]
    public void Text_parser_reads_a_date_in_its_format()
    {
        WC_TextParserToken token = new() { StartHint = "Date:", Pattern = EW_TextPattern.Date, DateFormat = "yyyy/MM/dd" };

        // Only text in DateFormat counts: "2024/05/17" is taken, and the dotted form gives "".
        Assert.Equal("2024/05/17", WC_TextParser.ParseToken("Date: 2024/05/17 morning", token));
        Assert.Equal("", WC_TextParser.ParseToken("Date: 17.05.2024", token));
    }
}
