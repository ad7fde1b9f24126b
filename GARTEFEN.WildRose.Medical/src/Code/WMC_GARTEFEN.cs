using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// The product's own observation codes (code system WMC_CodeSystem.GARTEFEN).
/// </summary>
public static class WMC_GARTEFEN
{
    /// <summary>
    /// mV per sample unit of the waveform data.
    /// </summary>
    public static readonly WME_Code Amplitude = new("ECG-AMP", "Amplitude");

    /// <summary>
    /// Bits per waveform sample.
    /// </summary>
    public static readonly WME_Code BitPerSample = new("ECG-BPS", "Bits per sample");
}
