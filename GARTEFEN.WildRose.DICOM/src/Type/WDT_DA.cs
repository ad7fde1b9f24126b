/*
 * Holds a DICOM date as a nullable DateTime that FromDate or parsing fills and that ToDicomString
 * renders as yyyyMMdd; an empty value renders as an empty string.
 */
using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Date (YYYYMMDD).
/// </summary>
public class WDT_DA : WD_Type<WDT_DA>
{
    public DateTime? DateValue { get; private set; }

    /// <summary>
    /// A null or default (0001-01-01) date gives an empty value.
    /// </summary>
    public static WDT_DA FromDate(DateTime? date) => new() { DateValue = date is null || date == default(DateTime) ? null : date.Value.Date };

    public override void SetEmpty() => DateValue = null;

    public override string ToDicomString() => DateValue?.ToString("yyyyMMdd", CultureInfo.InvariantCulture) ?? string.Empty;

    protected override void FromDicomString(string dicomString)
    {
        var text = dicomString?.Trim();
        if (string.IsNullOrEmpty(text))
        {
            SetEmpty();
            return;
        }
        // ParseExact throws FormatException unless the trimmed text matches yyyyMMdd as a valid
        // calendar date, so a month of 13 fails.
        DateValue = DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture);
    }
}
