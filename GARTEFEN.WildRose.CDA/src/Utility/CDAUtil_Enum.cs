/*
 * Maps enum values to and from their XML codes by reflecting over each enum's public static
 * fields, preferring an XmlEnumAttribute name over the field name. The parse helpers differ only
 * in how they report failure. ParseXmlEnum throws, TryParseXmlEnum returns false,
 * TryParseXmlEnumNullable returns null, and TryParseXmlEnumEx returns a caller default.
 * GetEnumList and ToEnumListString apply the same mapping to space-separated code lists.
 */
using System.Reflection;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Utility
{
    public static class CDAUtil_Enum
    {
        //
        // 列舉轉 XML 對應值 字串表示
        // Enum名稱可能為數字開頭所以 XmlEnumAttribute 可能不會有作用
        //
        public static string ToXmlEnum<T>(this T enumValue) where T : struct, Enum
        {
            // The field is looked up by the value's name; a value with no single named field, such
            // as an undefined number, finds none and falls back to ToString().
            FieldInfo? field = typeof(T).GetField(enumValue.ToString());
            return field?.GetCustomAttribute<XmlEnumAttribute>()?.Name ??
                   enumValue.ToString();
        }

        //
        // 將 XML 對應值(字串)轉列舉
        //
        public static T ParseXmlEnum<T>(string code) where T : struct, Enum
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string xmlEnumName =
                    field.GetCustomAttribute<XmlEnumAttribute>()?.Name ??
                    field.Name;

                // Matching is ordinal and case-sensitive, and the first field whose code matches
                // wins.
                if (xmlEnumName == code)
                    return (T)field.GetValue(null);
            }

            throw new InvalidOperationException(
                $"Unknown XML enum code '{code}' for {typeof(T).Name}");
        }

        //
        // 將 XML 對應值(字串)轉列舉
        //
        public static bool TryParseXmlEnum<T>(string? input, out T? result) where T : struct, Enum
        {
            // Null or empty input fails without reflection, leaving result null.
            if (!string.IsNullOrEmpty(input))
            {
                foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string xmlEnumName =
                        field.GetCustomAttribute<XmlEnumAttribute>()?.Name ??
                        field.Name;

                    if (xmlEnumName == input)
                    {
                        result = (T?)field.GetValue(null);
                        return true;
                    }
                }
            }
            result = null;
            return false;
        }

        public static T? TryParseXmlEnumNullable<T>(this string? input) where T : struct, Enum
        {
            if (!string.IsNullOrEmpty(input))
            {
                foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    string xmlEnumName =
                        field.GetCustomAttribute<XmlEnumAttribute>()?.Name ??
                        field.Name;

                    if (xmlEnumName == input)
                        return (T?)field.GetValue(null);
                }
            }

            return null;
        }

        /// <summary>
        /// Absent, empty and unmatched input all return defValue, so callers cannot tell them
        /// apart.
        /// </summary>
        public static T TryParseXmlEnumEx<T>(this string input, T defValue) where T : struct, Enum
        {
            T? tValue = TryParseXmlEnumNullable<T>(input);
            if (tValue == null)
                return defValue;

            return tValue.Value;
        }

        public static List<T> GetEnumList<T>(string address) where T : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(address))
                return [];

            // The text is split on spaces with empty entries dropped, and unmatched tokens are
            // skipped; for example "A  B X" with X unknown gives [A, B].
            return address
                .Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(token => TryParseXmlEnum(token, out T? v) ? v : default)
                .Where(v => v != null)
                .Select(v => v!.Value)
                .ToList();
        }

        public static string ToEnumListString<T>(List<T>? list) where T : struct, Enum
        {
            if (list == null || list.Count == 0)
                return string.Empty;

            // Reverses GetEnumList by joining codes with single spaces; a null or empty list gives
            // an empty string rather than null.
            return string.Join(" ", list.Select(v => ToXmlEnum(v)));
        }
    }
}
