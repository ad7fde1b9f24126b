using PdfSharp.Fonts;
using System.Drawing;
using System.IO;

namespace GARTEFEN.WildRose.PDF.Utility
{
    /// <summary>
    /// Font resolver for PdfSharp.
    ///
    /// Encodes family and style into the face name ("Family#Style")
    /// and delegates to <see cref="WPDF_FontMap"/> to find the font file
    /// in the Windows or Debian font folders.
    /// </summary>
    public class WPDF_FontResolver : IFontResolver
    {
        /// <summary>
        /// faceName is whatever ResolveTypeface produced, "Family#Key", for example "Arial#BI". A
        /// name without "#" is treated as Regular.
        /// </summary>
        public byte[]? GetFont(string faceName)
        {
            try
            {
                string[] parts = faceName.Split('#');
                string family = parts[0].Trim();
                string styleKey = parts.Length > 1
                    ? parts[1].Trim().ToUpperInvariant()
                    : "R";

                FontStyle style = styleKey switch
                {
                    "B" => FontStyle.Bold,
                    "I" => FontStyle.Italic,
                    "BI" => FontStyle.Bold | FontStyle.Italic,
                    _ => FontStyle.Regular
                };

                // TryGetFontFile may return a near style or prefix-matched family, so the bytes
                // need not match the exact face requested.
                if (WPDF_FontMap.TryGetFontFile(family, style, out string path))
                    return File.ReadAllBytes(path);
            }
            catch
            {
                // font unavailable
            }

            // A null return tells PdfSharp this resolver has no font data for the face.
            return null;
        }

        public FontResolverInfo? ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string styleKey = "R";

            if (isBold && isItalic)
                styleKey = "BI";
            else if (isBold)
                styleKey = "B";
            else if (isItalic)
                styleKey = "I";

            // The style is packed into the face name because GetFont receives only this string.
            return new FontResolverInfo(familyName + "#" + styleKey);
        }
    }
}
