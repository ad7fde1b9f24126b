/*
 * Keeps a process-wide registry of translators keyed by culture code, matched case-insensitively,
 * and pre-filled with the default, English and Korean translators. Callers fetch a translator by
 * culture, by guessing from a full name, or through the configurable default. The static
 * Translate, BuildDisplayName and BuildSearchParam shortcuts always use the default, not a guess
 * from the input.
 */
using GARTEFEN.WildRose.WClass;
using System;
using System.Collections.Generic;

namespace GARTEFEN.WildRose.Culture.Name
{
    public static class DWC_NameTranslator
    {
        private static string _DefaultCulture = "default";
        public static string DefaultCulture
        {
            get { return _DefaultCulture; }
            set
            {
                // The default can only be switched to a culture that is already registered.
                if (!Translates.ContainsKey(value))
                {
                    throw new ArgumentException($"Translator for the specified culture is not registered.", nameof(value));
                }
                _DefaultCulture = value;
            }
        }

        private static readonly Dictionary<string, IDWC_NameTranslator> Translates
            = new(StringComparer.OrdinalIgnoreCase);

        static DWC_NameTranslator()
        {
            Register(new DWC_NT_Default());
            Register(new DWC_NT_English());
            Register(new DWC_NT_Korean());
        }

        public static void Register(IDWC_NameTranslator translator)
        {
            ArgumentNullException.ThrowIfNull(translator, nameof(translator));
            // A later registration with the same culture code replaces the earlier one, including
            // one of the built-ins.
            Translates[translator.Culture] = translator;
        }

        public static IDWC_NameTranslator GetDefault()
        {
            if (Translates.TryGetValue(DefaultCulture, out var trans))
            {
                return trans;
            }

            throw new InvalidOperationException("Default translator is not registered.");
        }
        public static IDWC_NameTranslator GetByCulture(string culture)
        {
            if (Translates.TryGetValue(culture, out var translator))
            {
                return translator;
            }

            // An unknown culture falls back to the default translator. A null culture throws from
            // the dictionary lookup.
            if (translator == null)
            {
                return GetDefault();
            }

            return translator;
        }
        /// <summary>
        /// The first translator whose IsLikely succeeds wins, in dictionary enumeration order;
        /// the catch-all default translator is skipped there, since it accepts anything English or
        /// Korean accepts, and is only used as the fallback.
        /// </summary>
        public static IDWC_NameTranslator GetByFullName(string fullName)
        {
            IDWC_NameTranslator? found = null;
            // English accepts only text that is entirely ASCII, and Korean needs a character at
            // 0x1100 or above, so the two built-ins never both match. "José" matches neither and
            // goes to the default, which passes it to English.
            foreach (var trans in Translates.Values)
            {
                if (trans is DWC_NT_Default)
                {
                    continue;
                }
                if (trans.IsLikely(fullName))
                {
                    found = trans;
                    break;
                }
            }

            if (found == null)
            {
                return GetDefault();
            }

            return found;
        }

        public static DWC_NameParts Translate(string fullName)
            => GetDefault().Translate(fullName);
        public static WC_Result TryTranslate(string fullName, out DWC_NameParts parts)
        {
            try
            {
                // Any exception, for example from a null fullName, is reported through
                // WC_Result.Fail, and parts is set to an empty object.
                parts = Translate(fullName);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                parts = new DWC_NameParts();
                return WC_Result.Fail(ex);
            }
        }

        public static string BuildDisplayName(in DWC_NameParts parts, bool includeHonorific = true)
            => GetDefault().BuildDisplayName(in parts, includeHonorific);

        public static List<DWC_NameSearchParam> BuildSearchParam(string searchText)
            => GetDefault().BuildSearchParam(searchText);
    }
}
