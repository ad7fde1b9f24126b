using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.Medical.Code;
using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.Medical.Utility;

/// <summary>
/// Builds and reads the coded observations the documents put in CDA sections.
/// </summary>
public static class WME_CDAHelper
{
    public static CDA_CD CreateCD(WME_Code code, WMC_CodeSystem codeSystem)
    {
        return new CDA_CD(code.Code, codeSystem.OID)
        {
            CodeSystemName = codeSystem.Name,
            DisplayName = code.Name
        };
    }

    public static CDA_ObservationValueWrapper CreateObservationPQ(double value, string unit)
    {
        return new CDA_ObservationValueWrapper(new CDA_PQ { ValueDecimal = value, Unit = unit });
    }

    public static CDA_ObservationValueWrapper CreateObservationINT(int value)
    {
        return new CDA_ObservationValueWrapper(new CDA_INT(value));
    }

    /// <summary>
    /// Binary data as an ED written in Base64.
    /// </summary>
    public static CDA_ObservationValueWrapper CreateObservationEDBytes(byte[] data)
    {
        return new CDA_ObservationValueWrapper(new CDA_ED(data)
        {
            MediaType = "application/octet-stream",
            Representation = "B64"
        });
    }

    /// <summary>
    /// The first value as a whole number: INT as is, PQ and REAL rounded. Null when the observation
    /// has no numeric value.
    /// </summary>
    public static int? ReadObservationINT(CDA_Observation obs)
    {
        return obs?.Value?.FirstOrDefault()?.Value switch
        {
            CDA_INT i => i.ValueInt,
            CDA_PQ pq when pq.ValueDecimal.HasValue => (int)Math.Round(pq.ValueDecimal.Value),
            CDA_REAL r when r.ValueDecimal.HasValue => (int)Math.Round(r.ValueDecimal.Value),
            _ => null
        };
    }

    /// <summary>
    /// The first value as a real number (PQ, REAL or INT). Null when the observation has no numeric
    /// value.
    /// </summary>
    public static double? ReadObservationREAL(CDA_Observation obs)
    {
        return obs?.Value?.FirstOrDefault()?.Value switch
        {
            CDA_PQ pq => pq.ValueDecimal,
            CDA_REAL r => r.ValueDecimal,
            CDA_INT i => i.ValueInt,
            _ => null
        };
    }
}
