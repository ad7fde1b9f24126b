namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Unique Identifier.
/// </summary>
public class WDT_UI : WD_TextType<WDT_UI>
{
    protected override int MaxLength => 64;

    protected override void Check(string value)
    {
        // Digits separated by dots, e.g. 1.2.840.10008.1.2.1.
        if (value.Length == 0 || value.Split('.').Any(p => p.Length == 0 || !p.All(char.IsDigit)))
            throw new ArgumentException($"Invalid DICOM UID: {value}");
    }
}
