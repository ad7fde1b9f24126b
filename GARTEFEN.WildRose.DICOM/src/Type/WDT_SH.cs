namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Short String.
/// </summary>
public class WDT_SH : WD_TextType<WDT_SH>
{
    protected override int MaxLength => 16;
}
