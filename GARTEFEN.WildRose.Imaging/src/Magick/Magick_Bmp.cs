using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using ImageMagick;

namespace GARTEFEN.WildRose.Imaging.Magick;

internal static class Magick_Bmp {
   /// <summary>
   /// Loads a BMP image from the specified file path and retrieves its pixel data and metadata.
   /// </summary>
   public static void LoadDicomPixels(string imagePath, out SW_ImageHeader header, out byte[] pixels) {
      using MagickImage? img = new(imagePath);
      if (img == null || img.Format.GetImageFormat() != EW_ImageFormat.Bmp) {
         throw new NotSupportedException("Unsupported or corrupted image.");
      }
      pixels = GetDicomPixels(img, out header);
   }

   /// <summary>
   /// Reads a BMP image using MagickImage and converts pixel data to DICOM structure.
   /// </summary>
   public static byte[] GetDicomPixels(MagickImage img, out SW_ImageHeader header) {
      // Conversions run before width, depth and channel count are read, so the header describes
      // the pixels actually copied out.
      if (img.ColorSpace == ColorSpace.CMYK) {
         img.ColorSpace = ColorSpace.sRGB;
      }
      if (img.ColorType == ColorType.Palette) {
         img.ColorType = ColorType.TrueColor;
      }
      // A colormapped grey image (e.g. an 8-bit grey PNG) carries an index channel besides the grey
      // one; dropping the colormap leaves only the grey channel to count.
      if (img.ClassType == ClassType.Pseudo) {
         img.ClassType = ClassType.Direct;
      }
      // Remove alpha channel if present, to ensure 3-channel output
      img.Alpha(AlphaOption.Remove);

      int width = (int)img.Width;
      int height = (int)img.Height;
      int depth = (int)img.Depth;
      int channelCount = (int)img.ChannelCount;
      // Rounds bits up to whole bytes, e.g. depth 12 gives (12 + 7) / 8 = 1, depth 16 gives 2.
      int bytesPerSample = (depth + 7) / 8;

      header = new SW_ImageHeader(
         t      : EW_ImageFormat.Bmp,
         w      : width,
         h      : height,
         bps    : depth,
         spp    : channelCount,
         chroma : EW_JpegChroma.Unknown,
         sofType: EW_JpegSofType.Unknown);

      // An empty image still gets a filled header, with an empty pixel array.
      if (width <= 0 || height <= 0) {
         return [];
      }

      // Buffer size is width × channels × bytes per sample × height, e.g. 3×2 RGB at 8 bits gives
      // 3·3·1·2 = 18 bytes.
      byte[] pixels = new byte[width * channelCount * bytesPerSample * height];
      using IPixelCollection<byte> pix = img.GetPixels();
      // 8 bits depth, 1 channel or 3 channels
      if (bytesPerSample == 1) {
         // Only 1 or 3 channels are copied; any other count leaves the buffer zero-filled at its
         // computed size.
         if (channelCount == 1) {
            int n = 0;
            for (int y = 0; y < height; y++) {
               for (int x = 0; x < width; x++) {
                  IPixel<byte> px = pix.GetPixel(x, y);
                  pixels[n++] = (byte)px.GetChannel(0);
               }
            }
         }
         else if (channelCount == 3) {
            int n = 0;
            for (int y = 0; y < height; y++) {
               for (int x = 0; x < width; x++) {
                  IPixel<byte> px = pix.GetPixel(x, y);
                  pixels[n++] = (byte)px.GetChannel(0);
                  pixels[n++] = (byte)px.GetChannel(1);
                  pixels[n++] = (byte)px.GetChannel(2);
               }
            }
         }
      }
      else { // 16/12 bits depth, 1 channel or 3 channels
         if (channelCount == 1) {
            int n = 0;
            for (int y = 0; y < height; y++) {
               for (int x = 0; x < width; x++) {
                  IPixel<byte> px = pix.GetPixel(x, y);
                  ushort val = px.GetChannel(0);
                  // Each sample is written low byte first, e.g. 0x0ABC becomes BC then 0A.
                  pixels[n++] = (byte)(val & 0xff);
                  pixels[n++] = (byte)(val >> 8 & 0xff);
               }
            }
         }
         else if (channelCount == 3) {
            int n = 0;
            for (int y = 0; y < height; y++) {
               for (int x = 0; x < width; x++) {
                  IPixel<byte> px = pix.GetPixel(x, y);
                  for (uint ch = 0; ch < 3; ch++) {
                     ushort val = px.GetChannel(ch);
                     pixels[n++] = (byte)(val & 0xff);
                     pixels[n++] = (byte)(val >> 8 & 0xff);
                  }
               }
            }
         }
      }

      // Output length is always even; an odd count gets one zero byte appended, e.g. 3×1 grayscale
      // at 8 bits gives 3 bytes, padded to 4.
      if ((pixels.Length & 1) != 0) {
         Array.Resize(ref pixels, pixels.Length + 1);
         pixels[^1] = 0;
      }
      return pixels;
   }
}
