/*
 * Handles Western names written as optional title, given name, middle names, family name and
 * optional suffix. Translate and BuildSearchParam split the input the same way: on single spaces,
 * then a known title is taken from the first word and a known suffix from the last word. The
 * remaining words are then assigned by how many there are. Titles and suffixes match
 * case-insensitively after trailing periods are removed, and that stripped form is what gets
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARTEFEN.WildRose.Culture.Name
{
    /// <summary>
    /// English Name Translator
    /// - Western Style First Name Middle Last Suffix
    /// </summary>
    internal sealed class DWC_NT_English : IDWC_NameTranslator
    {
        public const string CultureCode = "english";
        public string Culture => CultureCode;

        /// <summary>
        /// Accepts only when every character lies between 0x20 and 0x7E, printable ASCII or space,
        /// so an accented letter, a tab or Hangul rejects the name.
        /// </summary>
        public bool IsLikely(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName)) return false;

            foreach (var ch in fullName)
            {
                if (ch is >= '\u0021' and <= '\u007E') continue;
                if (ch is >= '\u0020' and <= '\u0020') continue;
                return false;
            }

            return true;
        }

        private readonly HashSet<string> Prefixes = new(StringComparer.OrdinalIgnoreCase)
        {
            "mr","mrs","ms","miss","mx","dr","prof","sir","madam","lord","lady"
        };

        private readonly HashSet<string> Suffixes = new(StringComparer.OrdinalIgnoreCase)
        {
            "jr","sr","ii","iii","iv","v","phd","md","dds","dmd","esq","esquire"
        };

        public DWC_NameParts Translate(string fullName)
        {
            var parts = new DWC_NameParts();

            // 1. 공백으로 분리
            var tokens = fullName.Trim().Split(' ').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            // A null fullName throws from Trim on the line above. Blank input returns parts with
            // every field empty. Only ' ' separates words, so a tab stays inside a token.
            if (tokens.Count == 0) return parts;

            // 2. 접두사 처리
            if (IsPrefix(tokens[0], out var prefix))
            {
                // Periods are removed from the stored title, so "Dr." becomes "Dr". If the title
                // is the only word, no name field is set.
                parts.Prefix = prefix;
                tokens.RemoveAt(0);
            }

            // 3. 접미사 처리
            if (tokens.Count > 0 && IsSuffix(tokens[^1], out var suffix))
            {
                // The suffix test runs only after the title is removed, so a lone "Jr" or "V"
                // becomes a Suffix with no First.
                parts.Suffix = suffix;
                tokens.RemoveAt(tokens.Count - 1);
            }

            // 4. 남은 토큰으로 First/Middle/Last 결정
            if (tokens.Count == 1)
            {
                parts.First = tokens[0];
            }
            else if (tokens.Count == 2)
            {
                parts.First = tokens[0];
                parts.Last = tokens[1];
            }
            else if (tokens.Count > 2)
            {
                parts.First = tokens[0];
                // All words between the first and the last go into Middle. For example, "Dr. John
                // Ronald Reuel Tolkien Jr." gives Prefix "Dr", First "John", Middle "Ronald
                // Reuel", Last "Tolkien" and Suffix "Jr".
                parts.Middle = string.Join(" ", tokens.Skip(1).Take(tokens.Count - 2));
                parts.Last = tokens[^1];
            }

            return parts;
        }

        public string BuildDisplayName(in DWC_NameParts parts, bool includeHonorific = true)
        {
            // Joins the non-blank parts with single spaces, and drops Prefix and Suffix when
            // includeHonorific is false. Removed periods are not restored, so "Dr. John Smith"
            // prints as "Dr John Smith".
            var list = new List<string>();

            if (includeHonorific && !string.IsNullOrWhiteSpace(parts.Prefix))
                list.Add(parts.Prefix);

            if (!string.IsNullOrWhiteSpace(parts.First))
                list.Add(parts.First);

            if (!string.IsNullOrWhiteSpace(parts.Middle))
                list.Add(parts.Middle);

            if (!string.IsNullOrWhiteSpace(parts.Last))
                list.Add(parts.Last);

            if (includeHonorific && !string.IsNullOrWhiteSpace(parts.Suffix))
                list.Add(parts.Suffix);

            return string.Join(" ", list);
        }

        string IDWC_NameTranslator.BuildDisplayName(in DWC_NameParts parts, bool includeHonorific)
        {
            return BuildDisplayName(in parts, includeHonorific);
        }

        /// <summary>
        /// Uses the same word split as Translate, so a null searchText throws the same way. Only
        /// the family-name criterion carries IsLike true, apart from the single-word case below.
        /// </summary>
        public List<DWC_NameSearchParam> BuildSearchParam(string searchText)
        {
            var result = new List<DWC_NameSearchParam>();

            // 1. 공백으로 분리
            var tokens = searchText.Trim().Split(' ').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            if (tokens.Count == 0) return result;

            // 2. 접두사 처리
            if (IsPrefix(tokens[0], out var prefix))
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Prefix, false, prefix));
                tokens.RemoveAt(0);
            }

            // 3. 접미사 처리
            if (tokens.Count > 0 && IsSuffix(tokens[^1], out var suffix))
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Suffix, false, suffix));
                tokens.RemoveAt(tokens.Count - 1);
            }

            // 4. 남은 토큰으로 First/Middle/Last 결정
            if (tokens.Count == 1)
            {
                // One word could be either name, so it is emitted twice, as First and as Last,
                // both with IsLike true.
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.First, true, tokens[0]));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, true, tokens[0]));
            }
            else if (tokens.Count == 2)
            {
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.First, false, tokens[0]));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, true, tokens[1]));
            }
            else if (tokens.Count > 2)
            {
                var middle = string.Join(" ", tokens.Skip(1).Take(tokens.Count - 2));

                result.Add(new DWC_NameSearchParam(EDWC_NamePart.First, false, tokens[0]));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Middle, false, middle));
                result.Add(new DWC_NameSearchParam(EDWC_NamePart.Last, true, tokens[^1]));
            }

            return result;
        }

        private bool IsPrefix(string token, out string prefix)
        {
            prefix = token.TrimEnd('.');  // "Dr." → "Dr"

            return Prefixes.Contains(prefix);
        }

        private bool IsSuffix(string token, out string suffix)
        {
            suffix = token.TrimEnd('.');

            return Suffixes.Contains(suffix);
        }
    }
}
