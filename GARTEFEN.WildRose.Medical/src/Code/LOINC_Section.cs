using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// LOINC document section codes.
/// </summary>
public static class LOINC_Section
{
    /// <summary>
    /// 11524-6 EKG study.
    /// </summary>
    public static readonly WME_Code ECG = new("11524-6", "EKG study");

    /// <summary>
    /// 29545-1 Physical findings: the section that holds a measurement document's items.
    /// </summary>
    public static readonly WME_Code Measurement = new("29545-1", "Physical findings");
}
