/*
 * Holds immutable image header values: format, pixel dimensions, sample layout, and the JPEG
 * chroma and start-of-frame type.
 */
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.WStructure;

public readonly struct SW_ImageHeader
{
    public EW_ImageFormat Type { get; }

    public int Width { get; }
    public int Height { get; }

    public int BitsPerSample { get; }
    public int SamplesPerPixel { get; }

    /// <summary>
    /// Derived rather than stored: 8 bits per sample with 3 samples gives 24.
    /// </summary>
    public int BitsPerPixel => BitsPerSample * SamplesPerPixel;

    public EW_JpegChroma JpegChroma { get; }

    public EW_JpegSofType JpegSofType { get; }

    /// <summary>
    /// Sets every field to zero or Unknown; default(SW_ImageHeader) and array elements skip this
    /// constructor and hold zero-valued enums instead.
    /// </summary>
    public SW_ImageHeader()
    {
        Type = EW_ImageFormat.Unknown;
        Width = 0;
        Height = 0;
        BitsPerSample = 0;
        SamplesPerPixel = 0;
        JpegChroma = EW_JpegChroma.Unknown;
        JpegSofType = EW_JpegSofType.Unknown;
    }

    public SW_ImageHeader(
        EW_ImageFormat t,
        int w,
        int h,
        int bps,
        int spp,
        EW_JpegChroma chroma,
        EW_JpegSofType sofType)
    {
        Type = t;
        Width = w;
        Height = h;
        BitsPerSample = bps;
        SamplesPerPixel = spp;
        JpegChroma = chroma;
        JpegSofType = sofType;
    }
}
