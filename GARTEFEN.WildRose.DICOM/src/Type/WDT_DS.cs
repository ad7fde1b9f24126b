/*
 * Accepts each backslash-separated value of up to 16 characters only if it parses as an
 * invariant-culture number, so 5.00 passes and 5,00 fails.
 */
using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Decimal String (invariant culture, e.g. 5.00).
/// </summary>
public class WDT_DS : WD_TextType<WDT_DS>
{
    protected override int MaxLength => 16;

    protected override void Check(string value)
    {
        if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            throw new FormatException($"Invalid DICOM decimal string: {value}");
    }
}
