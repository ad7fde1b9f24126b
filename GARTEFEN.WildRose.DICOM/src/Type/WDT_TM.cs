/*
 * Holds a time of day as a nullable TimeSpan; parsing takes HH, HHMM or HHMMSS with up to six
 * fraction digits, and rendering writes HHMMSS plus a six-digit fraction only when sub-second
 * ticks exist.
 */
using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Time (HHMMSS.FFFFFF, trailing parts optional).
/// </summary>
public class WDT_TM : WD_Type<WDT_TM>
{
    public TimeSpan? TimeValue { get; private set; }

    /// <summary>
    /// The time of day to the second; a null or default (0001-01-01 00:00) date gives an empty value.
    /// </summary>
    public static WDT_TM FromDate(DateTime? date) => new()
    {
        TimeValue = date is null || date == default(DateTime) ? null : new TimeSpan(date.Value.Hour, date.Value.Minute, date.Value.Second)
    };

    public override void SetEmpty() => TimeValue = null;

    public override string ToDicomString()
    {
        if (TimeValue is not TimeSpan t) return string.Empty;
        var text = $"{t.Hours:D2}{t.Minutes:D2}{t.Seconds:D2}";
        // Ticks are 100 ns, so sub-second ticks divided by 10 are microseconds; for 1.5 s,
        // 15,000,000 % 10,000,000 = 5,000,000 ticks, which renders as .500000.
        long micro = t.Ticks % TimeSpan.TicksPerSecond / 10;
        return micro == 0 ? text : $"{text}.{micro:D6}";
    }

    protected override void FromDicomString(string dicomString)
    {
        // The old form HH:MM:SS is read as well.
        var text = dicomString?.Trim().Replace(":", string.Empty);
        if (string.IsNullOrEmpty(text))
        {
            SetEmpty();
            return;
        }
        var m = System.Text.RegularExpressions.Regex.Match(text, @"^(\d{2})(\d{2})?(\d{2})?(\.\d{1,6})?$");
        int hh = int.Parse(m.Success ? m.Groups[1].Value : throw new FormatException($"Invalid DICOM time: {dicomString}"));
        int mm = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
        int ss = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
        // A seconds value of 60 passes this check and is clamped to 59 when the TimeSpan is built.
        if (hh > 23 || mm > 59 || ss > 60)
        {
            throw new FormatException($"Invalid DICOM time: {dicomString}");
        }
        // The fraction keeps its leading dot, so .25 reads as 0.25 and adds 2,500,000 ticks after
        // rounding to whole ticks.
        double fraction = m.Groups[4].Success ? double.Parse("0" + m.Groups[4].Value, CultureInfo.InvariantCulture) : 0;
        TimeValue = new TimeSpan(0, hh, mm, Math.Min(ss, 59)) + TimeSpan.FromTicks((long)Math.Round(fraction * TimeSpan.TicksPerSecond));
    }
}
