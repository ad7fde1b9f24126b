/*
 * Maps ImageMagick's format value onto the three formats the loaders accept, folding each family's
 * variants (BMP2/BMP3, JPG, PNG8 to PNG64) into one value; the loaders compare against this result
 * to reject input of another format.
 */
using GARTEFEN.WildRose.WEnum;
using ImageMagick;

namespace GARTEFEN.WildRose.Imaging.Magick;

public static class Magick_Extensions {
   #region GetImageFormat(this MagickFormat e) Method

   /// <summary>Converts ImageMagick MagickFormat to WildRose EW_ImageFormat.</summary>
   public static EW_ImageFormat GetImageFormat(this MagickFormat e) {
      // Any other format maps to Unknown, which the loader dispatch rejects as unsupported.
      return e switch {
         MagickFormat.Bmp or
         MagickFormat.Bmp2 or
         MagickFormat.Bmp3   => EW_ImageFormat.Bmp,
         MagickFormat.Jpeg or
         MagickFormat.Jpg    => EW_ImageFormat.Jpg,
         MagickFormat.Png or
         MagickFormat.Png00 or
         MagickFormat.Png24 or
         MagickFormat.Png32 or
         MagickFormat.Png48 or
         MagickFormat.Png64 or
         MagickFormat.Png8  => EW_ImageFormat.Png,
         _                  => EW_ImageFormat.Unknown,
      };
   }
   #endregion
}
