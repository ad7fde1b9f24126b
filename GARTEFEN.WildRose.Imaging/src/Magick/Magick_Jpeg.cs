using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using ImageMagick;

namespace GARTEFEN.WildRose.Imaging.Magick;

internal static class Magick_Jpeg {
   /// <summary>
   /// Loads a JPEG image from the specified file path and retrieves its pixel data and metadata.
   /// </summary>
   public static void LoadDicomPixelsUncompressed(string imagePath, out SW_ImageHeader header, out byte[] pixels) {
      using MagickImage? img = new(imagePath);
      if (img == null || img.Format.GetImageFormat() != EW_ImageFormat.Jpg) {
         throw new NotSupportedException("Unsupported or corrupted image.");
      }
      pixels = Magick_Bmp.GetDicomPixels(img, out header);
   }

   /// <summary>
   /// Loads a JPEG image from the specified file path and retrieves its metadata and the compressed file bytes.
   /// </summary>
   public static void LoadDicomPixels(string imagePath, out SW_ImageHeader header, out byte[] pixels) {
      using MagickImage? img = new(imagePath);
      if (img == null || img.Format.GetImageFormat() != EW_ImageFormat.Jpg) {
         throw new NotSupportedException("Unsupported or corrupted image.");
      }

      // The header comes from the decoded image, while the returned bytes are the untouched file
      // contents.
      if (!Magick_Header.ReadHeader(img, out header)) {
         throw new NotSupportedException("Unsupported or corrupted image.");
      }
      // Reads the file again from disk, after it has been decoded once for the header.
      pixels = File.ReadAllBytes(imagePath);
      // Keeps the byte count even, as for unpacked pixels.
      if ((pixels.Length & 1) != 0) {
         Array.Resize(ref pixels, pixels.Length + 1);
         pixels[^1] = 0;
      }
   }
}
