using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// XmlSerializer writes and reads the XmlEnum code, not the member name, so renaming a member
/// leaves documents unchanged.
/// </summary>
public enum CDA_RoleClassSpecimen
{
    /// <summary>
    /// Specimen
    /// </summary>
    [XmlEnum("SPEC")]
    Specimen = 0,
    
    /// <summary>
    /// Aliquot
    /// </summary>
    [XmlEnum("ALQT")]
    Aliquot = 1,
    
    /// <summary>
    /// Isolate
    /// </summary>
    [XmlEnum("ISLT")]
    Isolate = 2,
}
