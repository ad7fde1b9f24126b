/*
 * Tests the PDF writer and renderer by writing an ECG design and a measurement design, plus an
 * image-only PDF, and reading them back. Pages are rendered at 72 dpi, where one pixel is one
 * point, so page sizes and regions can be checked in pixels. Text extraction is used to check
 * content. DarkPixels measures drawn areas, the Try wrappers must report failures as results, and
 * every file lives in a temporary folder that Dispose deletes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.ECG.Container;
using GARTEFEN.WildRose.Drawing.Measurement.Container;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.PDF.Container;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WEnum;

namespace PDF.Tests;

public class PdfTests : IDisposable
{
    private readonly string _Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wr_pdf_" + Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose() => Directory.Delete(_Dir, true);

    // 10 s at 500 Hz, 5 uV per unit: a 1 mV pulse each second on every lead.
    private string WriteECGPdf()
    {
        var doc = new WME_ECGDoc();
        doc.Patient.Id = "P-1001";
        doc.ECGData.SamplingRate = 500;
        doc.ECGData.SampleCount = 5000;
        doc.ECGData.Amplitude = 5;
        foreach (EW_ECGLead lead in Enum.GetValues(typeof(EW_ECGLead)))
        {
            if (lead == EW_ECGLead.Unknown) continue;
            var data = new short[5000];
            for (int i = 0; i < data.Length; i++)
                data[i] = (short)(i % 500 < 40 ? 200 : 0);
            doc.ECGData.Leads.Add(new WME_ECGWave { Lead = lead, WaveData = data });
        }
        var design = new WDR_ECGDesign();
        design.SetECGDesign(EW_ECGDesign.GARTEFEN_3Ch1Rh);
        // The design is chosen first and then bound to the document, so RefreshData fills the
        // chosen layout.
        design.RefreshData(new WDR_ECGDataSource { Document = doc });
        return WritePdf(design, "ecg.pdf");
    }

    private string WritePdf(WDR_Design design, string name)
    {
        string path = Path.Combine(_Dir, name);
        var result = WPDF_Writer.WritePDF(design, path, true);
        Assert.True(result.IsSuccess, result.ErrorMessage);
        return path;
    }

    private string WriteMeasurementPdf()
    {
        var doc = new WME_MeasurementDoc();
        doc.Patient.Id = "P-2002";
        var group = doc.Measurement.AddGroup("Blood pressure");
        group.AddNumeric("SYS", "120", "mmHg");
        group.AddNumeric("DIA", "80", "mmHg");
        var design = new WDR_MeasDesign();
        design.SetMeasurementDesign(EW_MeasurementDesign.GARTEFEN_Default);
        design.RefreshData(new WDR_MeasDataSource { Document = doc });
        // Hidden shapes are not written: a captioned polygon and a line as thick as the page.
        var polygon = new WDR_ObjPolygon { Visible = false, Unit = GraphicsUnit.Millimeter, Text = new() { Text = "HIDDEN" } };
        // If either hidden shape were drawn, the 1000-wide pen would darken most of the page and
        // "HIDDEN" would appear in the extracted text; the test checks both.
        var line = new WDR_ObjPolyline { Visible = false, Unit = GraphicsUnit.Millimeter, Pen = new(Color.Black, 1000) };
        polygon.Points.AddRange([new(0, 0), new(40, 0), new(40, 40)]);
        line.Points.AddRange([new(0, 50), new(80, 50)]);
        design.Pages[0].Objects.AddRange([polygon, line]);
        return WritePdf(design, "meas.pdf");
    }

    /// <summary>
    /// Counts pixels whose three channels are all below 80 inside the area. Right and Bottom are
    /// exclusive.
    /// </summary>
    private static int DarkPixels(Bitmap bmp, Rectangle area)
    {
        int n = 0;
        for (int y = area.Top; y < area.Bottom; y++)
            for (int x = area.Left; x < area.Right; x++)
            {
                Color c = bmp.GetPixel(x, y);
                if (c.R < 80 && c.G < 80 && c.B < 80) n++;
            }
        return n;
    }

    [Fact]
    public void WritePDF_ECGDesign_PageWithGridWavesAndText()
    {
        string pdf = WriteECGPdf();

        WPDF_Renderer.PdfToImages(pdf, _Dir, "ecg", out List<string> files, dpi: 72);
        WPDF_Renderer.PdfToText(pdf, out Dictionary<int, string> text);

        var file = Assert.Single(files);
        using var page = new Bitmap(file);
        // At 72 dpi, A4 landscape is 297 mm × 72 / 25.4 ≈ 841.9 points wide, so the page is 841 ×
        // 595 pixels.
        Assert.Equal((841, 595), (page.Width, page.Height));     // A4 landscape
        // The rhythm strip (150 to 190 mm down, 2.835 px/mm) holds the black wave over the red grid.
        Assert.True(DarkPixels(page, new Rectangle(0, 425, page.Width, 113)) > 300);
        Assert.Contains("P-1001", text[0]);
        Assert.Contains("25mm/sec", text[0]);
    }

    [Fact]
    public void WritePDF_MeasurementDesign_TextAndImagePerPage()
    {
        string pdf = WriteMeasurementPdf();

        WPDF_Renderer.PdfToTextAndImages(pdf, out Dictionary<int, string> text, _Dir, "meas", out List<string> files, dpi: 72);

        Assert.Contains("SYS", text[0]);
        Assert.Contains("120", text[0]);
        Assert.Contains("mmHg", text[0]);
        var file = Assert.Single(files);
        using var page = new Bitmap(file);
        // 80 mm × 72 / 25.4 ≈ 226.8, so the page is 226 pixels wide.
        Assert.Equal(226, page.Width);                              // 80 mm
        Assert.DoesNotContain("HIDDEN", text[0]);
        // Under a quarter of the page may be dark, which a drawn 1000-wide line would exceed.
        Assert.True(DarkPixels(page, new Rectangle(0, 0, page.Width, page.Height)) < page.Width * page.Height / 4);
    }

    private string MakeImage(string name, int width, int height, Color color, ImageFormat format)
    {
        string path = Path.Combine(_Dir, name);
        using var bmp = new Bitmap(width, height);
        using (var g = Graphics.FromImage(bmp))
            g.Clear(color);
        bmp.Save(path, format);
        return path;
    }

    [Fact]
    public void ImagesToPdf_OnePagePerImage_LandscapeForWideImage()
    {
        string tall = MakeImage("tall.png", 100, 200, Color.Red, ImageFormat.Png);
        string wide = MakeImage("wide.jpg", 300, 100, Color.Blue, ImageFormat.Jpeg);
        string pdf = Path.Combine(_Dir, "images.pdf");

        // A missing file is skipped.
        WPDF_Renderer.ImagesToPdf([tall, Path.Combine(_Dir, "missing.png"), wide], pdf);
        WPDF_Renderer.PdfToImages(pdf, _Dir, "img", out List<string> files, dpi: 72, format: EW_ImageFormat.Jpg);
        WPDF_Renderer.PdfToText(pdf, out Dictionary<int, string> text);

        Assert.Equal(2, files.Count);
        Assert.Empty(text);                                         // pages without text get no entry
        using var p1 = new Bitmap(files[0]);
        using var p2 = new Bitmap(files[1]);
        // The tall image goes on a portrait page and the wide one on a landscape page.
        Assert.Equal((595, 841), (p1.Width, p1.Height));
        Assert.Equal((841, 595), (p2.Width, p2.Height));
        // Tall image fills the page height, centred; wide one fills the width at the top.
        Assert.True(p1.GetPixel(297, 420).R > 200 && p1.GetPixel(297, 420).B < 60);
        Assert.True(p1.GetPixel(50, 420).R > 240 && p1.GetPixel(50, 420).B > 240);     // white margin, not black
        Assert.True(p2.GetPixel(420, 140).B > 200 && p2.GetPixel(420, 140).R < 60);
        Assert.True(p2.GetPixel(420, 500).G > 240);
    }

    [Fact]
    public void TryWrappers_ReportFailuresWithoutThrowing()
    {
        var r1 = WPDF_Renderer.TryImagesToPdf([Path.Combine(_Dir, "missing.png")], Path.Combine(_Dir, "x.pdf"));
        var r2 = WPDF_Renderer.TryPdfToText(Path.Combine(_Dir, "missing.pdf"), out var text);
        var r3 = WPDF_Renderer.TryPdfToImages(Path.Combine(_Dir, "missing.pdf"), _Dir, "x", out var files);

        // Every input is missing, so all three fail. The out lists are empty and no PDF file is
        // left behind.
        Assert.True(r1.IsFailed && r2.IsFailed && r3.IsFailed);
        Assert.Empty(text);
        Assert.Empty(files);
        Assert.False(File.Exists(Path.Combine(_Dir, "x.pdf")));
    }
}
