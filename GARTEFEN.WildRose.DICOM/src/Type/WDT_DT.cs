/*
 * Accepts each value of up to 26 characters that matches the pattern: a four-digit year, optional
 * nested parts down to fractional seconds, and an optional signed four-digit offset.
 */
namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Date Time.
/// </summary>
public class WDT_DT : WD_TextType<WDT_DT>
{
    protected override int MaxLength => 26;

    protected override void Check(string value)
    {
        // YYYY[MM[DD[HH[MM[SS[.F{1-6}]]]]]][&ZZXX]
        if (!System.Text.RegularExpressions.Regex.IsMatch(value, @"^\d{4}(\d{2}(\d{2}(\d{2}(\d{2}(\d{2}(\.\d{1,6})?)?)?)?)?)?([+-]\d{4})?$"))
            throw new FormatException($"Invalid DICOM date time: {value}");
    }
}
