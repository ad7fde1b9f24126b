/*
 * Chooses between the Korean and English translators on each call: text with any Hangul goes to
 * the Korean translator and all other text goes to the English one. As a result, it accepts any
 * name that either of them accepts. Translate and BuildSearchParam decide from the input string.
 * BuildDisplayName decides from the First and Last parts that were already split.
 */
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.Culture.Name
{
    /// <summary>
    /// Default Name Translator
    /// </summary>
    internal sealed class DWC_NT_Default : IDWC_NameTranslator
    {
        public const string CultureCode = "default";
        public string Culture => CultureCode;

        private readonly DWC_NT_Korean KorTranslator = new();
        private readonly DWC_NT_English EngTranslator = new();
        public bool IsLikely(string fullName) => KorTranslator.IsLikely(fullName) || EngTranslator.IsLikely(fullName);
        public DWC_NameParts Translate(string fullName)
        {
            if (IsKorean(fullName))
            {
                return KorTranslator.Translate(fullName);
            }

            return EngTranslator.Translate(fullName);
        }

        public string BuildDisplayName(in DWC_NameParts parts, bool includeHonorific = true)
        {
            // The parts count as Korean when either First or Last holds Hangul, so such a name is
            // printed family name first.
            if (IsKorean(in parts))
            {
                return KorTranslator.BuildDisplayName(in parts, includeHonorific);
            }

            return EngTranslator.BuildDisplayName(in parts, includeHonorific); ;
        }

        public List<DWC_NameSearchParam> BuildSearchParam(string searchText)
        {
            if (IsKorean(searchText))
            {
                return KorTranslator.BuildSearchParam(searchText);
            }

            return EngTranslator.BuildSearchParam(searchText);
        }

        string IDWC_NameTranslator.BuildDisplayName(in DWC_NameParts parts, bool includeHonorific)
        {
            return BuildDisplayName(in parts, includeHonorific);
        }

        /// <summary>
        /// Hangul detection is delegated to the Korean translator's IsLikely, which returns false
        /// for null or blank text.
        /// </summary>
        private bool IsKorean(string fullName) => KorTranslator.IsLikely(fullName);
        private bool IsKorean(in DWC_NameParts parts) => IsKorean(parts.First) || IsKorean(parts.Last);
    }
}
