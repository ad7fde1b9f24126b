namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// Short Text (one value; backslashes are text).
/// </summary>
public class WDT_ST : WD_TextType<WDT_ST>
{
    protected override int MaxLength => 1024;
    protected override bool MultiValue => false;
}
