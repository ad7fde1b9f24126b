namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Code String.
/// </summary>
public class WDT_CS : WD_TextType<WDT_CS>
{
    protected override int MaxLength => 16;

    protected override void Check(string value)
    {
        // Upper-case letters, digits, space and underscore only.
        if (value.Any(c => !(c is >= 'A' and <= 'Z' or >= '0' and <= '9' or ' ' or '_')))
            throw new ArgumentException($"Invalid DICOM CS value: {value}");
    }
}
