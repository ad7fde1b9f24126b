using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Each member serializes to its short code; an unlisted code in incoming XML makes deserialization
/// throw rather than fall back to a default.
/// </summary>
public enum CDA_RoleLinkType
{
    /// <summary>
    /// related
    /// </summary>
    [XmlEnum("REL")]
    Related = 0,
    
    /// <summary>
    /// backup
    /// </summary>
    [XmlEnum("BACKUP")]
    Backup = 1,
    
    /// <summary>
    /// contact
    /// </summary>
    [XmlEnum("CONT")]
    Contact = 2,
    
    /// <summary>
    /// direct authority over
    /// </summary>
    [XmlEnum("DIRAUTH")]
    DirectAuthorityOver = 3,
    
    /// <summary>
    /// identification
    /// </summary>
    [XmlEnum("IDENT")]
    Identification = 4,
    
    /// <summary>
    /// indirect authority over
    /// </summary>
    [XmlEnum("INDAUTH")]
    IndirectAuthorityOver = 5,
    
    /// <summary>
    /// has part
    /// </summary>
    [XmlEnum("PART")]
    HasPart = 6,
    
    /// <summary>
    /// replaces
    /// </summary>
    [XmlEnum("REPL")]
    Replaces = 7,
}
