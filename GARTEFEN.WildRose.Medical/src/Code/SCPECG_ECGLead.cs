using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// SCP-ECG (EN 1064) lead identification codes, section 5.6.3 table 9, as DICOM writes them.
/// </summary>
public static class SCPECG_ECGLead
{
    /// <summary>
    /// An unknown lead gives an empty code.
    /// </summary>
    public static string GetLeadCode(EW_ECGLead lead)
    {
        return lead switch
        {
            EW_ECGLead.I => "5.6.3-9-1",
            EW_ECGLead.II => "5.6.3-9-2",
            EW_ECGLead.V1 => "5.6.3-9-3",
            EW_ECGLead.V2 => "5.6.3-9-4",
            EW_ECGLead.V3 => "5.6.3-9-5",
            EW_ECGLead.V4 => "5.6.3-9-6",
            EW_ECGLead.V5 => "5.6.3-9-7",
            EW_ECGLead.V6 => "5.6.3-9-8",
            EW_ECGLead.III => "5.6.3-9-61",
            EW_ECGLead.aVR => "5.6.3-9-62",
            EW_ECGLead.aVL => "5.6.3-9-63",
            EW_ECGLead.aVF => "5.6.3-9-64",
            _ => string.Empty
        };
    }
}
