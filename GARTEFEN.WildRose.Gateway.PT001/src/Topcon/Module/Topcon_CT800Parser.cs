/*
 * Turns the raw bytes sent by the Topcon CT800 into a measurement document holding eye pressure
 * readings in mmHg. OnParseRawStream splits the stream into text lines with ReadStream and chooses
 * a layout with ClassifyDataFormat. It then hands the lines to that layout's parser. Only the STD2
 * parser builds a document; MODE1, MODE2, STD1 and STD5 answer NotSupport, and Unknown data yields
 * InvalidData. Any failed result is logged, and the method then returns null instead of a
 * document.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.Gateway.Parser;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Gateway.PT001.Topcon.Module
{
    public class Topcon_CT800Parser : WGP_RawParser
    {
        /// <summary>
        /// The five data layouts that ClassifyDataFormat can tell apart, plus Unknown for input
        /// that fits none of them.
        /// </summary>
        internal enum EW_DataFormat
        {
            MODE1, MODE2, STD1, STD2, STD5, Unknown,
        }

        /// <summary>
        /// Group names, value names and the unit written into the document; the eye names are
        /// chosen from the "R" or "L" letter at the start of a reading line.
        /// </summary>
        const string L_IOP = "IOP";
        const string L_RightEye = "Right";
        const string L_LeftEye = "Left";
        const string L_Average = "Average";
        const string L_Unit = "mmHg";

        public Topcon_CT800Parser(ILogger logger) : base(logger)
        {
        }

        protected override WME_MeasurementDoc? OnParseRawStream(MemoryStream rawStream)
        {
            // The variable starts as null because the default branch assigns no document; Unknown
            // input therefore returns null.
            WME_MeasurementDoc? resultDoc = null;

            var lines = ReadStream(rawStream);

            EW_DataFormat format = ClassifyDataFormat(lines);

            WC_Result result;

            switch (format)
            {
                case EW_DataFormat.MODE1: result = Parse_MODE1(lines, out resultDoc); break;
                case EW_DataFormat.MODE2: result = Parse_MODE2(lines, out resultDoc); break;
                case EW_DataFormat.STD1: result = Parse_STD1(lines, out resultDoc); break;
                case EW_DataFormat.STD2: result = Parse_STD2(lines, out resultDoc); break;
                case EW_DataFormat.STD5: result = Parse_STD5(lines, out resultDoc); break;
                default: result = WC_Result.InvalidData("Unknown Format"); break;
            }

            // On failure the document is cleared, so a caller only ever gets a document whose
            // parser reported success.
            if (result.IsFailed) 
            {
                Logger?.LogError("Failed to parse data: {msg}", result.ErrorMessage);
                resultDoc = null;
            }

            return resultDoc;
        }

        /// <summary>
        /// This parser and the MODE2, STD1 and STD5 parsers never build a document. Data classified
        /// as any of these four is logged as an error and dropped.
        /// </summary>
        static WC_Result Parse_MODE1(List<string> lines, out WME_MeasurementDoc? measDoc)
        {
            measDoc = null;

            return WC_Result.NotSupport("MODE1");
        }

        static WC_Result Parse_MODE2(List<string> lines, out WME_MeasurementDoc? measDoc)
        {
            measDoc = null;

            return WC_Result.NotSupport("MODE2");
        }

        static WC_Result Parse_STD1(List<string> lines, out WME_MeasurementDoc? measDoc)
        {
            measDoc = null;

            return WC_Result.NotSupport("STD1");
        }
        
        static WC_Result Parse_STD2(List<string> lines, out WME_MeasurementDoc? measDoc)
        {
            // An STD2 record has 9 lines for one eye or 10 for both; the ninth line carries the
            // second eye, and the last line is END.
            if (lines.Count != 9 && lines.Count != 10)
            {
                measDoc = null;
                return WC_Result.InvalidData("Invalid line count for STD2");
            }

            // The fields below are read by fixed line position: line index 1 holds the model, 2
            // the patient id, 4 the name and 6 the date.
            measDoc = new WME_MeasurementDoc();


            measDoc.Study.TestDevice.Vendor = EW_Vendor.Topcon.ToString();
            // Substring(0, 10) throws ArgumentOutOfRangeException if line index 1 is shorter than
            // 10 characters.
            measDoc.Study.TestDevice.Model = lines[1].Substring(0, 10).Trim();

            var strValue = lines[2].Trim();
            measDoc.Patient.Id = strValue;

            strValue = lines[4].Trim();
            measDoc.Patient.Name.GivenName = strValue;

            var date = ParseDate(lines[6].Trim());
            measDoc.Study.TestStartDate = date;
            measDoc.Study.TestEndDate = date;


            var iopGroup = measDoc.Measurement.AddGroup(L_IOP);
            // A reading line must split into exactly six space-separated tokens: the eye letter,
            // three readings, an unread fifth token and the average. For example, "R 15 16 14 a
            // 15" gives Right with Test1 15, Test2 16, Test3 14 and Average 15.
            var values = lines[7].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 6)
            {
                var lateralityString = (values[0] == "R") ? L_RightEye
                    : (values[0] == "L") ? L_LeftEye
                    : string.Empty;

                // A first token other than "R" or "L" skips this line silently, and the result is
                // still Ok.
                if (!string.IsNullOrEmpty(lateralityString))
                {
                    var eyeGroup = iopGroup.AddGroup(lateralityString);
                    eyeGroup.AddNumeric("Test1", values[1], L_Unit);
                    eyeGroup.AddNumeric("Test2", values[2], L_Unit);
                    eyeGroup.AddNumeric("Test3", values[3], L_Unit);
                    eyeGroup.AddNumeric(L_Average, values[5], L_Unit);
                }
            }
            // Only a ten-line record has a second reading line at index 8; a nine-line record
            // stops after index 7.
            if (lines.Count > 8)
            {
                values = lines[8].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 6)
                {
                    var lateralityString = (values[0] == "R") ? L_RightEye
                        : (values[0] == "L") ? L_LeftEye
                        : string.Empty;

                    if (!string.IsNullOrEmpty(lateralityString))
                    {
                        var eyeGroup = iopGroup.AddGroup(lateralityString);
                        eyeGroup.AddNumeric("Test1", values[1], L_Unit);
                        eyeGroup.AddNumeric("Test2", values[2], L_Unit);
                        eyeGroup.AddNumeric("Test3", values[3], L_Unit);
                        eyeGroup.AddNumeric(L_Average, values[5], L_Unit);
                    }
                }
            }

            return WC_Result.Ok();
        }

        static WC_Result Parse_STD5(List<string> lines, out WME_MeasurementDoc? measDoc)
        {
            measDoc = null;

            return WC_Result.NotSupport("STD5");
        }

        /// <summary>
        /// Splits the bytes into lines at carriage returns (0x0D) only. Line feeds, other control
        /// bytes below 32 and DEL (127) are dropped. Empty lines are discarded, so blank lines do
        /// not shift the fixed indices the parsers rely on. For example, the bytes "AB", CR, CR,
        /// LF, "CD" give the lines "AB" and "CD".
        /// </summary>
        static List<string> ReadStream(MemoryStream ms)
        {
            var lines = new List<string>();
            if (ms == null || ms.Length == 0) return lines;

            // The caller's stream position is saved and restored in the finally block, so reading
            // from position 0 does not move it.
            long oldPos = ms.Position;
            try
            {
                ms.Position = 0;

                int len = (int)ms.Length;
                byte[] buffer = new byte[len];
                ms.Read(buffer, 0, len);

                var sb = new StringBuilder(64);

                for (int i = 0; i < len; i++)
                {
                    byte value = buffer[i];

                    if (value == 0x0D)
                    {
                        string line = sb.ToString();
                        if (line.Length > 0)
                        {
                            lines.Add(line);
                        }

                        sb.Clear();
                    }
                    else if (value >= 32 && value != 127)
                    {
                        // Each byte becomes one char of the same code, so bytes from 128 to 255
                        // map straight to U+0080 to U+00FF.
                        char c = (char)value;
                        sb.Append(c);
                    }
                }

                // Text after the last carriage return is still kept as a final line.
                if (sb.Length > 0)
                {
                    string line = sb.ToString();
                    if (line.Length > 0)
                    {
                        lines.Add(line);
                    }
                }
            }
            finally
            {
                ms.Position = oldPos;
            }

            return lines;
        }

        static EW_DataFormat ClassifyDataFormat(List<string> lines)
        {
            if (lines == null || lines.Count == 0)
                return EW_DataFormat.Unknown;

            var firstLine = lines[0];

            // "@S50" 으로 시작하면 STD5
            if (firstLine.StartsWith("@S50", StringComparison.Ordinal))
                return EW_DataFormat.STD5;

            // "@" 로 시작하면 STD1 / STD2
            if (firstLine.StartsWith("@", StringComparison.Ordinal))
            {
                // 최소 8줄은 있어야 8번째 줄(index 7) 접근 가능
                if (lines.Count < 8)
                    return EW_DataFormat.Unknown;

                var eighthLine = lines[7];

                // For "@" records, the layout is chosen from the length of line index 7 alone: 9
                // characters means STD1, 24 means STD2, and any other length means Unknown.
                if (eighthLine.Length == 9)
                    return EW_DataFormat.STD1;

                if (eighthLine.Length == 24)
                    return EW_DataFormat.STD2;

                return EW_DataFormat.Unknown;
            }

            // 라인 3개: MODE2
            if (lines.Count == 3)
                return EW_DataFormat.MODE2;

            // 라인 4개: MODE1
            if (lines.Count == 4)
                return EW_DataFormat.MODE1;

            // 위 조건에 해당 안 되면 Unknown
            return EW_DataFormat.Unknown;
        }

        /// <summary>
        /// Reads a date from fixed offsets in an 18-character string. Any other length yields the
        /// current local time instead of failing.
        /// </summary>
        static DateTime ParseDate(string s)
        {
            if (s.Length != 18)
                return DateTime.Now;

            // The year is two digits at offset 1 plus 2000. The month and day are two digits each,
            // at offsets 4 and 7.
            int year = int.Parse(s.Substring(1, 2)) + 2000;
            int month = int.Parse(s.Substring(4, 2));
            int day = int.Parse(s.Substring(7, 2));

            // The hour is converted to 24-hour time. For example, "PM" with hour 03 gives 3 % 12 +
            // 12 = 15, and "AM" with hour 12 gives 0.
            int ampmFix = s.Substring(10, 2) == "PM" ? 12 : 0;
            int hour = int.Parse(s.Substring(13, 2)) % 12 + ampmFix;

            // The digits from offset 16 are passed as the minute argument, and the seconds are
            // always 0. int.Parse throws on non-digit text, and the DateTime constructor throws on
            // an out-of-range month, day or minute.
            int second = int.Parse(s.Substring(16));

            return new DateTime(year, month, day, hour, second, 0);
        }
    }
}
