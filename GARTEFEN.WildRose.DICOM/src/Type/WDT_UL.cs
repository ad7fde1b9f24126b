using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Unsigned Long, held as its decimal text.
/// </summary>
public class WDT_UL : WD_TextType<WDT_UL>
{
    protected override int MaxLength => 10;

    protected override void Check(string value)
    {
        if (!uint.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out _))
            throw new FormatException($"Invalid DICOM UL value: {value}");
    }
}
