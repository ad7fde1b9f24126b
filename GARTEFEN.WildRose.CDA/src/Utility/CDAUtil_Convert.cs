/*
 * Converts between the text forms used in the XML and .NET values: nullable bools, a namespaced
 * text element, and compact timestamp strings. StringToDate tries a list of formats in order and
 * normalizes the result to UTC. DateToString builds the same digit layout piece by piece, from
 * date down to fraction and offset. TextToBool adds a default on top of TextToBoolNullable.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Utility
{
    public static class CDAUtil_Convert
    {
        //
        // 文字型轉布林型（可為null）
        //
        public static bool? TextToBoolNullable(string text)
        {
            // Null and empty both give null; any other text is compared, so " true" or "1" gives
            // false, not null.
            if (string.IsNullOrEmpty(text))
                return null;

            return text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        //
        // 文字型轉布林型
        //
        public static bool TextToBool(string text, bool defValue)
        {
            bool? boolValue = TextToBoolNullable(text);
            if (boolValue == null)
               return defValue;

            return boolValue.Value;
        }

        //
        // 文字型轉為XML元素
        //
        public static XmlElement TextToXmlElement(string text)
        {
            //--- 建立腳色元素
            XmlDocument doc = new XmlDocument();

            // The element is owned by a new, otherwise empty XmlDocument and is not appended to
            // it, so placing it in another document needs ImportNode. InnerText escapes markup
            // rather than parsing it.
            XmlElement eRole = doc.CreateElement("text", "urn:hl7-org:v3");
            eRole.InnerText = text;
            return eRole;
        }

        //
        // 字串格式轉換至日期
        // 字串格式: yyyyMMddHHmmss.ffff 驗證最少到日
        //
        public static DateTime? StringToDate(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Formats are tried in array order and the first exact match wins. Text without an
            // offset is taken as UTC; text with one is shifted to UTC, so a +08:00 offset moves
            // the time eight hours back.
            if (DateTimeOffset.TryParseExact(
                    text,
                    _datetime_formats,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
                    out DateTimeOffset dtOut))
            {
                return dtOut.UtcDateTime;
            }

            return null;
        }

        //
        // 將傳入的日期轉換為字串格式
        // 字串格式: yyyyMMddHHmmss.fff(mmm)+-hhmm
        //
        public static string? DateToString(
            DateTime? date,
            bool withTime = true,
            bool withMillisec = true,
            bool withUtc = false)
        {
            if (date == null)
                return null;

            StringBuilder value = new StringBuilder();
            value.Append(date.Value.ToString("yyyyMMdd"));

            // withMillisec and withUtc only take effect when withTime is true.
            if(withTime) 
            {
                // HHmmss
                value.Append(date.Value.ToString("HHmmss"));

                // .fff
                if(withMillisec) 
                {
                    // Three millisecond digits plus a literal 0 give four fractional digits,
                    // matching the .ffff parse formats; 45 ms becomes ".0450".
                    value.Append($".{date.Value.Millisecond.ToString("D3")}0");
                }

                // Time Zone
                if(withUtc) 
                {
                    // Utc values get a zero offset, while Local and Unspecified values both take
                    // the local zone's offset for that instant; an offset of -03:30 has Hours -3
                    // and Minutes -30, written as "-0330".
                    TimeSpan offset = (date.Value.Kind == DateTimeKind.Utc) ? TimeSpan.Zero : TimeZoneInfo.Local.GetUtcOffset(date.Value);
                    var symbol = (offset.TotalMinutes >= 0) ? "+" : "-";
                    var absHours = Math.Abs(offset.Hours);
                    var absMinutes = Math.Abs(offset.Minutes);
                    value.Append($"{symbol}{absHours:D2}{absMinutes:D2}");
                }
            }

            return value.ToString();
        }

        private static readonly string[] _datetime_formats =
            [
                "yyyyMMddHHmmss.ffffzzz",  // 帶 .ffff + +08:00
                "yyyyMMddHHmmss.ffffK",    // 帶 .ffff + 08:00
                "yyyyMMddHHmmsszzz",       // 帶 +08:00
                "yyyyMMddHHmmssK",         // 不帶 .ffff + 08:00
                "yyyyMMddHHmmss.ffffZ",    // 帶小數秒 + Z
                "yyyyMMddHHmmss.ffff",     // 到秒 + .ffff
                "yyyyMMddHHmmss",          // 到秒
                "yyyyMMddHHmm",            // 到分
                "yyyyMMddHH",              // 到時
                "yyyyMMdd"                 // 到日
            ];
    }
}
