namespace GARTEFEN.WildRose.DICOM.Type;

/// <summary>
/// A coded concept as written into a code sequence item.
/// </summary>
public struct SWD_CodeSequence
{
    public string Code { get; set; }
    public string Scheme { get; set; }
    public string SchemeVer { get; set; }
    public string Meaning { get; set; }
}
