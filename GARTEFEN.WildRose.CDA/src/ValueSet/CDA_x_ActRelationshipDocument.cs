using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Replaces here writes RPLC, unlike CDA_RoleLinkType.Replaces which writes REPL, so the two enums
/// are not interchangeable.
/// </summary>
public enum CDA_x_ActRelationshipDocument
{
    /// <summary>
    /// appended
    /// </summary>
    [XmlEnum("APND")]
    Appendage = 0,
    
    /// <summary>
    /// replaces
    /// </summary>
    [XmlEnum("RPLC")]
    Replaces = 1,
    
    /// <summary>
    /// transformation of
    /// </summary>
    [XmlEnum("XFRM")]
    Transformation = 2,
}
