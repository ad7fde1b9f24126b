using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// ECG lead codes as LOINC names them ("I", "II", "III", "aVR", "aVL", "aVF", "V1".."V6").
/// </summary>
public static class LOINC_ECGLead
{
    /// <summary>
    /// The code is the lead name, which GetLeadByName maps back; an unknown lead gives its member
    /// name.
    /// </summary>
    public static WME_Code GetCodeEntity(EW_ECGLead lead)
    {
        return new WME_Code(lead.ToString(), lead.ToDicom());
    }

    /// <summary>
    /// Trimmed and case-insensitive, so "avr" gives aVR; any other text gives Unknown.
    /// </summary>
    public static EW_ECGLead GetLeadByName(string? name)
    {
        return EW_ECGLead.Unknown.FromLOINC(name);
    }
}
