/*
 * Maps the unit enum to the UCUM code and its meaning. Both switches cover the same four units and
 * fall back to a pair of their own.
 */
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// UCUM codes and their meanings as DICOM measurement unit sequences write them.
/// </summary>
public static class UCUM_Unit
{
    /// <summary>
    /// Any unit not listed gives "1", the UCUM unity code.
    /// </summary>
    public static string GetCode(EW_UCUMUnit unit)
    {
        return unit switch
        {
            EW_UCUMUnit.bpm => "{H.B.}/min",
            EW_UCUMUnit.ms => "ms",
            EW_UCUMUnit.deg => "deg",
            EW_UCUMUnit.uV => "uV",
            _ => "1"
        };
    }

    /// <summary>
    /// Each case matches GetCode's case, and the fallback "no units" pairs with "1".
    /// </summary>
    public static string GetMeaning(EW_UCUMUnit unit)
    {
        return unit switch
        {
            EW_UCUMUnit.bpm => "heart beats per minute",
            EW_UCUMUnit.ms => "millisecond",
            EW_UCUMUnit.deg => "degree",
            EW_UCUMUnit.uV => "microvolt",
            _ => "no units"
        };
    }
}
