namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Long Text (one value; backslashes are text).
/// </summary>
public class WDT_LT : WD_TextType<WDT_LT>
{
    protected override int MaxLength => 10240;
    protected override bool MultiValue => false;
}
