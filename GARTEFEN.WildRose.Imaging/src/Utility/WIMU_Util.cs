using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WStructure;
using GARTEFEN.WildRose.Imaging.Magick;

namespace GARTEFEN.WildRose.Imaging.Utility;

public static class WIMU_Util {
   /// <summary>
   /// Never throws for load failures; on error the header is empty, pixels empty and the message is
   /// returned.
   /// </summary>
   public static bool TryLoadDicomImage(string imagePath, bool uncompressed, out SW_ImageHeader header, out byte[] pixels, out string error) {
      try {
         LoadDicomImage(imagePath, uncompressed, out header, out pixels);
         error = string.Empty;
         return true;
      }
      catch (Exception e) {
         error = e.Message;
         header = new SW_ImageHeader();
         pixels = [];
         return false;
      }
   }

   public static void LoadDicomImage(string imagePath, bool uncompressed, out SW_ImageHeader header, out byte[] pixels) {
      // JPEG input comes back as its file bytes, or decoded to pixels when uncompressed is set.
      // The format is detected by decoding the file, so the extension of the path has no effect;
      // each loader decodes it again.
      EW_ImageFormat fmt = ReadImageFormat(imagePath);
      switch (fmt) {
         case EW_ImageFormat.Jpg:
            if (uncompressed) {
               Magick_Jpeg.LoadDicomPixelsUncompressed(imagePath, out header, out pixels);
            }
            else {
               Magick_Jpeg.LoadDicomPixels(imagePath, out header, out pixels);
            }
            break;
         case EW_ImageFormat.Png:
            Magick_Png.LoadDicomPixels(imagePath, out header, out pixels);
            break;
         case EW_ImageFormat.Bmp:
            Magick_Bmp.LoadDicomPixels(imagePath, out header, out pixels);
            break;
         default:
            // Unreadable files also land here because the format reader turns failures into
            // Unknown.
            throw new NotSupportedException("Unsupported or corrupted image.");
      }
   }
   // Read image format.
   public static EW_ImageFormat ReadImageFormat(string imagePath) {
      return Magick_Header.ReadFormat(imagePath);
   }
   // Read image header.
   public static bool ReadHeader(string imagePath, out SW_ImageHeader header) {
      return Magick_Header.ReadHeader(imagePath, out header);
   }
}
