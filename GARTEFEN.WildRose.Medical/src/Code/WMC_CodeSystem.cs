using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.Medical.Code;

/// <summary>
/// A code system as CDA writes it: its OID (codeSystem) and its name (codeSystemName).
/// </summary>
public sealed class WMC_CodeSystem
{
    public string OID { get; }
    public string Name { get; }

    private WMC_CodeSystem(string oid, string name)
    {
        OID = oid;
        Name = name;
    }

    /// <summary>
    /// LOINC (Regenstrief), HL7 OID 2.16.840.1.113883.6.1.
    /// </summary>
    public static readonly WMC_CodeSystem LOINC = new("2.16.840.1.113883.6.1", "LOINC");

    /// <summary>
    /// The product's own codes, under the product's OID root (see CDAUtil_OID).
    /// </summary>
    public static readonly WMC_CodeSystem GARTEFEN = new($"{CDAUtil_OID.OID_Nation}.{CDAUtil_OID.OID_Company}.{CDAUtil_OID.OID_Module}", "GARTEFEN");
}
