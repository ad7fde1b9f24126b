namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Long String.
/// </summary>
public class WDT_LO : WD_TextType<WDT_LO>
{
    protected override int MaxLength => 64;
}
