using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// COMP and REFR also appear in other enums with different numeric values, so convert between them
/// by code, never by casting the integer. Zero is Cause, so an unassigned field writes CAUS.
/// </summary>
public enum CDA_x_ActRelationshipEntryRelationship
{
    /// <summary>
    /// has cause
    /// </summary>
    [XmlEnum("CAUS")]
    Cause = 0,
    
    /// <summary>
    /// has component
    /// </summary>
    [XmlEnum("COMP")]
    Component = 1,
    
    /// <summary>
    /// evaluates goal
    /// </summary>
    [XmlEnum("GEVL")]
    EvaluatesGoal = 2,
    
    /// <summary>
    /// has manifestation
    /// </summary>
    [XmlEnum("MFST")]
    ManifestationOf = 3,
    
    /// <summary>
    /// refers to
    /// </summary>
    [XmlEnum("REFR")]
    RefersTo = 4,
    
    /// <summary>
    /// has reason
    /// </summary>
    [XmlEnum("RSON")]
    Reason = 5,
    
    /// <summary>
    /// starts after start of
    /// </summary>
    [XmlEnum("SAS")]
    StartsAfterStartOf = 6,
    
    /// <summary>
    /// has support
    /// </summary>
    [XmlEnum("SPRT")]
    HasSupport = 7,
    
    /// <summary>
    /// has subject
    /// </summary>
    [XmlEnum("SUBJ")]
    HasSubject = 8,
    
    /// <summary>
    /// excerpts
    /// </summary>
    [XmlEnum("XCRPT")]
    Excerpts = 9,
}
