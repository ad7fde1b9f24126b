using System.Globalization;

namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Unsigned Short, held as its decimal text (several values separated by backslashes).
/// </summary>
public class WDT_US : WD_TextType<WDT_US>
{
    protected override int MaxLength => 5;

    protected override void Check(string value)
    {
        if (!ushort.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out _))
            throw new FormatException($"Invalid DICOM US value: {value}");
    }
}
