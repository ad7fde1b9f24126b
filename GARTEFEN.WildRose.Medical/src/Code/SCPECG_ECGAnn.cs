using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// SCP-ECG (EN 1064) codes of the global ECG measurements, as DICOM writes them.
/// </summary>
public static class SCPECG_ECGAnn
{
    /// <summary>
    /// An unlisted type gives an empty code.
    /// </summary>
    public static string GetAnnotationCode(EW_ECGAnnType type)
    {
        return type switch
        {
            EW_ECGAnnType.HR => "5.10.2.5-1",   // Ventricular rate
            EW_ECGAnnType.RR => "5.10.2.1-3",   // RR interval
            EW_ECGAnnType.PR => "5.13.5-7",     // PR interval
            EW_ECGAnnType.QRS => "5.13.5-9",    // QRS duration
            EW_ECGAnnType.QT => "5.13.5-11",    // QT interval
            EW_ECGAnnType.QTc => "5.10.2.5-5",  // QTc interval
            EW_ECGAnnType.PAxis => "5.10.3-11", // P axis
            EW_ECGAnnType.RAxis => "5.10.3-13", // QRS axis
            EW_ECGAnnType.TAxis => "5.10.3-15", // T axis
            _ => string.Empty
        };
    }
}
