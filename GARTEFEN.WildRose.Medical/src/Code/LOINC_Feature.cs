using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// Waveform features written as observations of the ECG section. LOINC holds no term for these
/// two, so the code is the feature's name; reading matches the same text.
/// </summary>
public static class LOINC_Feature
{
    /// <summary>
    /// Samples per second of each lead (unit Hz).
    /// </summary>
    public static readonly WME_Code SamplingRate = new("SamplingRate", "Sampling rate");

    /// <summary>
    /// Length of the recording (unit s).
    /// </summary>
    public static readonly WME_Code WaveformDuration = new("WaveformDuration", "Waveform duration");
}
