using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Shares REFR, RPLC, SPRT, SUBJ and XCRPT codes with other enums but at different numeric values;
/// map by code, not by cast.
/// </summary>
public enum CDA_x_ActRelationshipExternalReference
{
    /// <summary>
    /// episode link
    /// </summary>
    [XmlEnum("ELNK")]
    EpisodeLink = 0,
    
    /// <summary>
    /// refers to
    /// </summary>
    [XmlEnum("REFR")]
    RefersTo = 1,
    
    /// <summary>
    /// replaces
    /// </summary>
    [XmlEnum("RPLC")]
    Replaces = 2,
    
    /// <summary>
    /// has support
    /// </summary>
    [XmlEnum("SPRT")]
    HasSupport = 3,
    
    /// <summary>
    /// has subject
    /// </summary>
    [XmlEnum("SUBJ")]
    HasSubject = 4,
    
    /// <summary>
    /// excerpt
    /// </summary>
    [XmlEnum("XCRPT")]
    Excerpt = 5,
}
