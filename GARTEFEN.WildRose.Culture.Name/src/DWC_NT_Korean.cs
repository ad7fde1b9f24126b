/*
 * Splits Korean names into family name and given name. Split points are tried in order: a space,
 * then a known two-character compound surname at the start, then the first character alone.
 * Translate and BuildSearchParam follow the same order. BuildDisplayName prints the family name
 * first and never shows Middle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.Culture.Name
{
    /// <summary>
    /// Korean Name Translator
    /// - 대한민국식 성함
    /// </summary>
    internal sealed class DWC_NT_Korean : IDWC_NameTranslator
    {
        public const string CultureCode = "korean";
        public string Culture => CultureCode;

        /// <summary>
        /// Every entry is two characters long, so the "longest" check in
        /// GetCompoundSurnamePrefixOrNull keeps the first match in this order.
        /// </summary>
        private static readonly string[] CompoundSurnames = new string[]
        {
            "남궁","선우","제갈","서문","독고","황보","사공","동방","탁문","구월",
            "어금","망절","장곡","향후","소봉"
        };

        /// <summary>
        /// 문자열에 한글 문자가 하나라도 포함되어 있으면 true
        /// </summary>
        public bool IsLikely(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName)) return false;

            // 한글 범위: 가(AC00)–힣(D7A3), 자모(1100–11FF)
            foreach (var ch in fullName)
            {
                // A single syllable (AC00–D7A3) or Jamo (1100–11FF) character is enough, so mixed
                // text such as "John 김" counts as Korean.
                if ((ch >= '\uAC00' && ch <= '\uD7A3') ||
                    (ch >= '\u1100' && ch <= '\u11FF'))
                    return true;
            }

            return false;
        }

        public DWC_NameParts Translate(string fullName)
        {
            var parts = new DWC_NameParts();
            if (string.IsNullOrWhiteSpace(fullName)) return parts;

            var s = fullName.Trim();

            // 1) 공백 분리가 되면: 성=첫 토큰, 이름=나머지
            var sp = s.IndexOf(' ');
            // After Trim, any space sits past index 0. Everything before the first space becomes
            // Last, and the rest, which may still contain spaces, becomes First: "홍 길동" gives 홍
            // and 길동.
            if (sp > 0)
            {
                parts.Last = s.Substring(0, sp);
                parts.First = s.Substring(sp + 1).Trim();
                return parts;
            }

            // 2) 공백이 없으면 한글 규칙 기반
            // 2-1) 복성 검사: 이때 '이름'은 복성 이후의 문자열
            var compoundPrefix = GetCompoundSurnamePrefixOrNull(s);
            // "남궁민수" gives Last 남궁 and First 민수. A bare "남궁" fails the length check and is split
            // by the general rule into 남 and 궁.
            if (compoundPrefix != null && s.Length > compoundPrefix.Length)
            {
                parts.Last = compoundPrefix;
                parts.First = s.Substring(compoundPrefix.Length);
                return parts;
            }

            // 2-2) 일반: 한 글자면 이름, 그 외 성=첫 글자, 이름=나머지
            if (s.Length == 1)
            {
                parts.First = s;
                return parts;
            }

            // "홍길동" gives Last 홍 and First 길동. A single character is kept as First only.
            parts.Last = s.Substring(0, 1);
            parts.First = s.Substring(1);
            return parts;
        }

        string IDWC_NameTranslator.BuildDisplayName(in DWC_NameParts parts, bool includeHonorific)
        {
            return BuildDisplayName(in parts, includeHonorific);
        }
        public string BuildDisplayName(in DWC_NameParts parts, bool includeHonorific = true)
        {
            // A space is always placed between family and given names, so "홍길동" displays as "홍
            // 길동".
            string baseName = string.Join(" ",
                (new[] { parts.Last, parts.First }).Where(x => !string.IsNullOrWhiteSpace(x!)));

            if (!includeHonorific) return baseName;

            string withPrefix = string.IsNullOrWhiteSpace(parts.Prefix) ? baseName : (parts.Prefix + " " + baseName);

            if (!string.IsNullOrWhiteSpace(parts.Suffix))
                return withPrefix + " " + parts.Suffix;

            return withPrefix;
        }

        public List<DWC_NameSearchParam> BuildSearchParam(string searchText)
        {
            var result = new List<DWC_NameSearchParam>();
            if (string.IsNullOrWhiteSpace(searchText)) return result;

            var s = searchText.Trim();

            // 1) 공백 분리가 되면: 성=첫 토큰, 이름=나머지
            var sp = s.IndexOf(' ');
            // Spaced input searches for an exact family name, with IsLike set only on the given
            // name.
            if (sp > 0)
            {
                var last = s.Substring(0, sp).Trim();
                var first = s.Substring(sp + 1).Trim();
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, false, last));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.First, true, first));
                return result;
            }

            // 2) 공백이 없으면 한글 규칙 기반
            // 2-1) 복성 검사: 복성 이후의 문자열로 이름 찾기
            var compoundPrefix = GetCompoundSurnamePrefixOrNull(s);
            if (compoundPrefix != null && s.Length > compoundPrefix.Length)
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, false, compoundPrefix));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.First, true, s.Substring(compoundPrefix.Length)));
                return result;
            }

            // 2-2) 일반: 2글자 이상이면 성 및 성+이름으로 검색, 1글자면 성+이름으로만 검색
            if (s.Length >= 2)
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, true, s));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.LastFirst, true, s));
            }
            else
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.LastFirst, true, s));
            }

            return result;
        }

        private static string? GetCompoundSurnamePrefixOrNull(string s)
        {
            string? found = null;
            foreach (var p in CompoundSurnames)
            {
                if (s.StartsWith(p, StringComparison.Ordinal))
                {
                    // 가장 긴 prefix 우선
                    if (found == null || p.Length > found.Length) found = p;
                }
            }
            return found;
        }
    }
}
