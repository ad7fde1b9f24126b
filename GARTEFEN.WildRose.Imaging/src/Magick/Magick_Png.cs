using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using ImageMagick;

namespace GARTEFEN.WildRose.Imaging.Magick;

internal static class Magick_Png {
   /// <summary>
   /// Loads a PNG image from the specified file path and retrieves its pixel data and metadata.
   /// </summary>
   public static void LoadDicomPixels(string imagePath, out SW_ImageHeader header, out byte[] pixels) {
      using MagickImage? img = new(imagePath);
      if (img == null || img.Format.GetImageFormat() != EW_ImageFormat.Png) {
         throw new NotSupportedException("Unsupported or corrupted image.");
      }
      // PNG shares the BMP unpacking, so the header reports Bmp as its image type.
      pixels = Magick_Bmp.GetDicomPixels(img, out header);
   }

}
