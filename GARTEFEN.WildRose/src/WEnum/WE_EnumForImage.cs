/*
 * Describes images: the file format, the JPEG start-of-frame marker type, and the chroma
 * subsampling layout.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_ImageFormat
    {
        Png,
        Jpg,
        Bmp,
        Unknown,
    }

    /// <summary>
    /// The enum is byte-backed, so a marker byte can be cast to it directly; a byte not listed here
    /// casts to an unnamed value.
    /// </summary>
    public enum EW_JpegSofType : byte
    {
        Unknown = 0x0000,
        BaselineDCT = 0x00C0, // - SOF0
        ExtendedSequentialDCT = 0x00C1, // - SOF1/EXT
        ProgressiveDCT = 0x00C2, // - SOF2/PRG
        Lossless = 0x00C3, // - SOF3/LSL
    }

    public enum EW_JpegChroma
    {
        Unknown,
        Chroma444,
        Chroma422,
        Chroma420,
        Chroma440,
        Chroma411,
        Chroma410,
        Gray,
    }
}
