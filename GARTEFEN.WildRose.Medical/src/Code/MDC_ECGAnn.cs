using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// ISO/IEEE 11073-10102 (MDC) codes of the global ECG measurements, as DICOM writes them.
/// </summary>
public static class MDC_ECGAnn
{
    /// <summary>
    /// An unlisted type gives an empty code.
    /// </summary>
    public static string GetAnnotationCode(EW_ECGAnnType type)
    {
        return type switch
        {
            EW_ECGAnnType.HR => "2:16016",      // Ventricular Heart Rate
            EW_ECGAnnType.RR => "2:16168",      // RR interval global
            EW_ECGAnnType.PR => "2:15872",      // PR interval global
            EW_ECGAnnType.QRS => "2:16156",     // QRS duration global
            EW_ECGAnnType.QT => "2:16160",      // QT interval global
            EW_ECGAnnType.QTc => "2:15876",     // QTc interval global
            EW_ECGAnnType.PAxis => "2:16128",   // P axis (MDC_ECG_ANGLE_P_FRONT)
            EW_ECGAnnType.RAxis => "2:16132",   // QRS axis (MDC_ECG_ANGLE_QRS_FRONT)
            EW_ECGAnnType.TAxis => "2:16136",   // T axis (MDC_ECG_ANGLE_T_FRONT)
            _ => string.Empty
        };
    }
}
