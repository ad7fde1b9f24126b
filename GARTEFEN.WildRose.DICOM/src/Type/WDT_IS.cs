/*
 * Accepts each value of up to 12 characters that parses as a 32-bit int with an optional leading
 * sign; decimals, inner spaces and overflow fail.
 */
using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Integer String.
/// </summary>
public class WDT_IS : WD_TextType<WDT_IS>
{
    protected override int MaxLength => 12;

    protected override void Check(string value)
    {
        if (!int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _))
            throw new FormatException($"Invalid DICOM integer string: {value}");
    }
}
