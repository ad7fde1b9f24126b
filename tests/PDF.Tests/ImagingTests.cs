/*
 * Tests how WIMU_Util loads images for DICOM. PNG and BMP must come back as tightly packed RGB
 * rows with a header typed Bmp, while ReadHeader reports the real container. JPEG is returned
 * either as its file bytes with JPEG header details or as decoded pixels, a one-channel image is
 * padded to an even length, and an unreadable or missing file fails without throwing. Each test
 * writes tiny images into its own temporary folder, which Dispose deletes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GARTEFEN.WildRose.Imaging.Utility;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using ImageMagick;

namespace PDF.Tests;

public class ImagingTests : IDisposable
{
    /// <summary>
    /// The directory is created when the field is initialised, so every test instance has it before
    /// any test runs.
    /// </summary>
    private readonly string _Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wr_img_" + Guid.NewGuid().ToString("N"))).FullName;

    public void Dispose() => Directory.Delete(_Dir, true);

    // 3x2 RGB: red, green, blue / three greys of distinct channels.
    private static readonly Color[] C_Colors =
        [Color.FromArgb(255, 0, 0), Color.FromArgb(0, 255, 0), Color.FromArgb(0, 0, 255),
         Color.FromArgb(10, 20, 30), Color.FromArgb(40, 50, 60), Color.FromArgb(70, 80, 90)];

    private string MakeImage(string name, ImageFormat format)
    {
        string path = Path.Combine(_Dir, name);
        using var bmp = new Bitmap(3, 2, PixelFormat.Format24bppRgb);
        // Pixel index i goes to x = i % 3 and y = i / 3, so index 4 lands at (1, 1) with the
        // colour (40, 50, 60).
        for (int i = 0; i < 6; i++)
            bmp.SetPixel(i % 3, i / 3, C_Colors[i]);
        bmp.Save(path, format);
        return path;
    }

    [Fact]
    public void LoadDicomImage_PngAndBmp_GiveRgbPixelsRowByRow()
    {
        // 18 bytes: R, G, B for each pixel in top-to-bottom row order, with no padding. A BMP
        // stores 9-byte rows bottom-up in BGR order padded to 12 bytes, so the loader must reorder
        // the rows, swap the channels and drop the padding.
        byte[] expected = C_Colors.SelectMany(c => new[] { c.R, c.G, c.B }).ToArray();
        foreach (var (name, format) in new[] { ("a.png", ImageFormat.Png), ("a.bmp", ImageFormat.Bmp) })
        {
            string path = MakeImage(name, format);

            WIMU_Util.LoadDicomImage(path, true, out SW_ImageHeader header, out byte[] pixels);

            // PNG shares the BMP unpacking, so both headers say Bmp.
            Assert.Equal(EW_ImageFormat.Bmp, header.Type);
            Assert.Equal((3, 2, 8, 3), (header.Width, header.Height, header.BitsPerSample, header.SamplesPerPixel));
            Assert.Equal(expected, pixels);

            // ReadHeader reports the real container type and 24 bits per pixel, unlike the header
            // LoadDicomImage returns.
            Assert.True(WIMU_Util.ReadHeader(path, out SW_ImageHeader read));
            Assert.Equal(name.EndsWith("png") ? EW_ImageFormat.Png : EW_ImageFormat.Bmp, read.Type);
            Assert.Equal((3, 2, 24), (read.Width, read.Height, read.BitsPerPixel));
        }
    }

    [Fact]
    public void LoadDicomImage_Jpeg_GivesFileBytesAndJpegHeader()
    {
        string path = MakeImage("a.jpg", ImageFormat.Jpeg);
        byte[] file = File.ReadAllBytes(path);

        // JPEG comes back as the file's bytes, or as decoded pixels when asked for uncompressed.
        WIMU_Util.LoadDicomImage(path, true, out SW_ImageHeader decoded, out byte[] rgb);
        // Asking for uncompressed data decodes the JPEG into 3 × 2 × 3 = 18 RGB bytes under a Bmp
        // header.
        Assert.Equal((EW_ImageFormat.Bmp, 3 * 2 * 3), (decoded.Type, rgb.Length));
        WIMU_Util.LoadDicomImage(path, false, out SW_ImageHeader header, out byte[] pixels);

        Assert.Equal(EW_ImageFormat.Jpg, header.Type);
        Assert.Equal((3, 2, 8, 3), (header.Width, header.Height, header.BitsPerSample, header.SamplesPerPixel));
        Assert.Equal(EW_JpegSofType.BaselineDCT, header.JpegSofType);
        Assert.NotEqual(EW_JpegChroma.Unknown, header.JpegChroma);
        // The compressed data is padded to an even length. Its leading bytes must equal the file
        // exactly.
        Assert.Equal(0, pixels.Length % 2);
        Assert.Equal(file, pixels.Take(file.Length));

        Assert.True(WIMU_Util.ReadHeader(path, out SW_ImageHeader read));
        Assert.Equal(header.JpegChroma, read.JpegChroma);
    }

    [Fact]
    public void LoadDicomImage_GreyOddSize_OneChannelPaddedToEvenLength()
    {
        string path = Path.Combine(_Dir, "grey.png");
        // SetArea takes three equal channel values per pixel. Setting ColorType to Grayscale then
        // saves the PNG with one channel, so the three grey bytes come back padded with a zero to
        // four.
        using (var img = new MagickImage(MagickColors.Black, 3, 1))
        {
            using (var pix = img.GetPixels())
                pix.SetArea(0, 0, 3, 1, new byte[] { 10, 10, 10, 20, 20, 20, 30, 30, 30 });
            img.ColorType = ColorType.Grayscale;
            img.Write(path, MagickFormat.Png);
        }

        WIMU_Util.LoadDicomImage(path, false, out SW_ImageHeader header, out byte[] pixels);

        Assert.Equal(1, header.SamplesPerPixel);
        Assert.Equal(new byte[] { 10, 20, 30, 0 }, pixels);
    }

    [Fact]
    public void TryLoadDicomImage_NotAnImage_FailsWithEmptyResult()
    {
        string path = Path.Combine(_Dir, "x.png");
        File.WriteAllText(path, "not an image");

        // On failure the outputs are still set: type Unknown, an empty pixel array and a non-empty
        // error message.
        Assert.False(WIMU_Util.TryLoadDicomImage(path, false, out SW_ImageHeader header, out byte[] pixels, out string error));
        Assert.Equal(EW_ImageFormat.Unknown, header.Type);
        Assert.Empty(pixels);
        Assert.NotEmpty(error);
        Assert.False(WIMU_Util.ReadHeader(Path.Combine(_Dir, "missing.png"), out _));
    }
}
