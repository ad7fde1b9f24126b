/*
 * Reads an image's format, size, bit depth, channel count and, for JPEG only, chroma subsampling
 * and frame type, by decoding the image with ImageMagick. Every entry point catches all exceptions
 * and reports failure as Unknown or false instead of throwing, so callers such as the JPEG loader
 * must check the result. The path overload of ReadHeader opens the file and passes the decoded
 * image to the image overload.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using ImageMagick;

namespace GARTEFEN.WildRose.Imaging.Magick;

/// <summary>
/// Internal helper for reading image header information using ImageMagick.NET.
/// </summary>
internal static class Magick_Header {
   // Get only image format.
   public static EW_ImageFormat ReadFormat(string imagePath) {
      try {
         using MagickImage? img = new(imagePath);
         return img?.Format.GetImageFormat() ?? EW_ImageFormat.Unknown;
      }
      catch {
         return EW_ImageFormat.Unknown;
      }
   }

   public static bool ReadHeader(string imagePath, out SW_ImageHeader header) {
      try {
         using MagickImage? img = new(imagePath);
         return ReadHeader(img, out header);
      }
      catch {
         header = new SW_ImageHeader();
         return false;
      }
   }

   public static bool ReadHeader(MagickImage img, out SW_ImageHeader header) {
      try {
         EW_ImageFormat imgFormat = img.Format.GetImageFormat();
         int width = (int)img.Width;
         int height = (int)img.Height;
         int depth = (int)img.Depth;
         int channels = (int)img.ChannelCount;
         EW_JpegChroma chroma = EW_JpegChroma.Unknown;
         EW_JpegSofType sofType = EW_JpegSofType.Unknown;

         if (imgFormat == EW_ImageFormat.Jpg) {
            string samplingFactor = img.GetAttribute("jpeg:sampling-factor");
            // Grayscale JPEGs are labelled Gray whatever their sampling factors; otherwise the
            // factor string picks the subsampling. For example, "2x2,1x1,1x1" (luma sampled twice
            // each way against chroma) gives 4:2:0, and any string not listed gives Unknown.
            chroma = img.ColorType == ColorType.Grayscale
             ? EW_JpegChroma.Gray
             : samplingFactor switch {
                "1x1,1x1,1x1" => EW_JpegChroma.Chroma444,
                "2x1,1x1,1x1" => EW_JpegChroma.Chroma422,
                "2x2,1x1,1x1" => EW_JpegChroma.Chroma420,
                "1x2,1x1,1x1" => EW_JpegChroma.Chroma440,
                "4x1,1x1,1x1" => EW_JpegChroma.Chroma411,
                "4x2,1x1,1x1" => EW_JpegChroma.Chroma410,
                _             => EW_JpegChroma.Unknown,
             };
             // Line interlace is taken as a progressive frame and no interlace as baseline; other
             // interlace modes leave the frame type Unknown.
             sofType = img.Interlace switch {
               Interlace.NoInterlace => EW_JpegSofType.BaselineDCT,
               Interlace.Line => EW_JpegSofType.ProgressiveDCT,
               _ => EW_JpegSofType.Unknown,
            };
         }
         header = new SW_ImageHeader(imgFormat, width, height, depth, channels, chroma, sofType);
         return true;
      }
      catch {
         header = default;
         return false;
      }
   }

}
