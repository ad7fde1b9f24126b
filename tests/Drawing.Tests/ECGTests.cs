/*
 * Renders synthetic ECG documents and a small measurement document to bitmaps, then checks the
 * page size and where the dark pixels fall. MakeECGDoc builds a ten-second recording that carries
 * a square pulse each second on every lead. Render and CreateECGImage turn that recording into a
 * page at 4 pixels per millimetre. WaveExtent measures the bounding box of the dark pixels between
 * two millimetre offsets, so each expected length in millimetres becomes pixels by multiplying by
 * four.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GARTEFEN.WildRose.Drawing.ECG.Container;
using GARTEFEN.WildRose.Drawing.ECG.Object;
using GARTEFEN.WildRose.Drawing.Measurement.Container;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;

namespace Drawing.Tests;

public class ECGTests
{
    // 10 s at 500 Hz, 5 uV per unit: a 1 mV (200 unit) pulse each second on every lead.
    static WME_ECGDoc MakeECGDoc()
    {
        var doc = new WME_ECGDoc();
        doc.Patient.Id = "P-1001";
        doc.Patient.Name.FirstName = "Hong";
        doc.HeartRate = 60;
        doc.ECGData.SamplingRate = 500;
        doc.ECGData.SampleCount = 5000;
        doc.ECGData.Amplitude = 5;
        foreach (EW_ECGLead lead in Enum.GetValues(typeof(EW_ECGLead)))
        {
            // Unknown is skipped, so only the named leads receive a wave.
            if (lead == EW_ECGLead.Unknown) continue;
            var data = new short[5000];
            for (int i = 0; i < data.Length; i++)
                data[i] = (short)(i % 500 < 40 ? 200 : (int)(20 * Math.Sin(i * 2 * Math.PI / 500)));
            doc.ECGData.Leads.Add(new WME_ECGWave { Lead = lead, WaveData = data });
        }
        return doc;
    }

    // Extent in pixels of the black wave pixels inside a millimetre band of the page (4 px/mm).
    static (int width, int height) WaveExtent(Bitmap bmp, float topMM, float bottomMM)
    {
        // maxX starting at -1 means no pixel has been seen yet, and the return uses this to give
        // (0, 0) for an empty band instead of a negative size.
        int minX = int.MaxValue, maxX = -1, minY = int.MaxValue, maxY = -1;
        // Millimetres become pixel rows by multiplying by 4 and truncating; for example, 37.5 mm
        // becomes row 150.
        foreach (Point p in Ink.In(bmp, (int)(topMM * 4), (int)(bottomMM * 4)))
        {
            minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
            minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
        }
        // Extents are inclusive, so a single dark pixel gives (1, 1).
        return maxX < 0 ? (0, 0) : (maxX - minX + 1, maxY - minY + 1);
    }

    static Bitmap Render(WME_ECGDoc doc, WDR_ECGDisplayInfo info)
    {
        var design = new WDR_ECGDesign();
        // The design is fixed, so callers can vary only the display info.
        design.SetECGDesign(EW_ECGDesign.GARTEFEN_3Ch1Rh);
        design.RefreshData(new WDR_ECGDataSource { Document = doc, DisplayInfo = info });
        // Page 0 is drawn at a scale of 4, the same pixels-per-millimetre that WaveExtent assumes.
        return design.RenderPage(0, 4);
    }

    [Fact]
    public void ECGDoc_RendersThroughCreateECGImage()
    {
        var doc = MakeECGDoc();
        // The design file path is null, so the image follows the design enum. The custom-file test
        // below passes a path and gets the file's layout instead.
        var result = WDR_ECGDesign.CreateECGImage(doc, new WDR_ECGDisplayInfo(), EW_ECGDesign.GARTEFEN_3Ch1Rh, null, 4, out var image);
        Assert.True(result.IsSuccess, result.ErrorMessage);
        using (image)
        {
            // At 4 px/mm, a 297 × 210 mm landscape page is 1188 × 840 pixels.
            Assert.Equal((297 * 4, 210 * 4), (image.Width, image.Height));
            // Four wave rows (three lead rows and the rhythm strip), each with its 1 mV pulses.
            foreach (var (top, bottom) in new[] { (40f, 65f), (80f, 100f), (118f, 140f), (160f, 182f) })
                Assert.True(WaveExtent(image, top, bottom).height >= 38);
        }
    }

    [Fact]
    public void ECGDesign_TakesSpeedAndGainsFromDisplayInfo()
    {
        var doc = MakeECGDoc();
        // Rhythm strip (lead II, a limb lead) lies between 150 and 200 mm.
        using var normal = Render(doc, new WDR_ECGDisplayInfo());
        using var lowGain = Render(doc, new WDR_ECGDisplayInfo { LimbGain = EW_ECGGain.Gain5 });
        using var slow = Render(doc, new WDR_ECGDisplayInfo { Speed = EW_ECGSpeed.Speed12d5 });
        // All three renders are measured in the same band, so only the changed setting moves the
        // extent.
        var n = WaveExtent(normal, 150, 200);
        var g = WaveExtent(lowGain, 150, 200);
        var s = WaveExtent(slow, 150, 200);

        Assert.InRange(n.width, 990, 1010);          // 10 s at 25 mm/s = 250 mm
        Assert.InRange(s.width, 490, 510);           // 12.5 mm/s halves it
        Assert.InRange(n.height, 40, 48);            // 1 mV at 10 mm/mV plus the small sine
        Assert.InRange(g.height, 20, 26);            // 5 mm/mV
    }

    [Fact]
    public void ECGDesign_CustomDesignFileLoadsECGObjects()
    {
        // A random file name keeps runs apart, and the finally block deletes the file even when an
        // assert fails.
        var path = Path.Combine(Path.GetTempPath(), "drawing_custom_" + Path.GetRandomFileName() + ".xml");
        var design = new WDR_ECGDesign();
        design.SetECGDesign(EW_ECGDesign.GARTEFEN_3Ch1Rh);
        Assert.True(design.SaveAsFile(path).IsSuccess);
        try
        {
            // The 12Ch enum is passed together with the saved 3Ch1Rh file, and the check below
            // shows that the file wins.
            var result = WDR_ECGDesign.CreateECGImage(MakeECGDoc(), new WDR_ECGDisplayInfo(), EW_ECGDesign.GARTEFEN_12Ch, path, 4, out var image);
            Assert.True(result.IsSuccess, result.ErrorMessage);
            using (image)
                Assert.True(WaveExtent(image, 160, 182).height >= 38);   // the file's 3Ch+1Rh page, not the 12Ch one
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void MeasurementDoc_RendersThroughCreateMeasurementImage()
    {
        var doc = new WME_MeasurementDoc();
        doc.Patient.Id = "P-2002";
        doc.Patient.Name.FirstName = "Kim";
        var group = doc.Measurement.AddGroup("Blood pressure");
        group.AddNumeric("SYS", "120", "mmHg");
        group.AddNumeric("DIA", "80", "mmHg");

        // The measurement image is built with the same scale of 4.
        var result = WDR_MeasDesign.CreateMeasurementImage(doc, EW_MeasurementDesign.GARTEFEN_Default, 4, out var image);
        Assert.True(result.IsSuccess, result.ErrorMessage);
        using (image)
        {
            // 80 mm wide; header to 21 mm, three 5 mm rows, 3 mm bottom margin.
            Assert.Equal((320, (21 + 15 + 3) * 4), (image.Width, image.Height));
            // WaveExtent is reused for text here: more than 20 px of dark height in the 21–36 mm
            // band means the rows are not blank.
            Assert.True(WaveExtent(image, 21, 36).height > 20);   // row texts drawn
        }
    }
}
