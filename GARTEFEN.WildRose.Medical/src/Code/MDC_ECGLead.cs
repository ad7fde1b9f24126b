using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// ISO/IEEE 11073-10101 (MDC) lead codes as DICOM writes them (CID 3001, "partition:code").
/// </summary>
public static class MDC_ECGLead
{
    /// <summary>
    /// An unknown lead gives an empty code.
    /// </summary>
    public static string GetLeadCode(EW_ECGLead lead)
    {
        return lead switch
        {
            EW_ECGLead.I => "2:1",
            EW_ECGLead.II => "2:2",
            EW_ECGLead.V1 => "2:3",
            EW_ECGLead.V2 => "2:4",
            EW_ECGLead.V3 => "2:5",
            EW_ECGLead.V4 => "2:6",
            EW_ECGLead.V5 => "2:7",
            EW_ECGLead.V6 => "2:8",
            EW_ECGLead.III => "2:61",
            EW_ECGLead.aVR => "2:62",
            EW_ECGLead.aVL => "2:63",
            EW_ECGLead.aVF => "2:64",
            _ => string.Empty
        };
    }
}
