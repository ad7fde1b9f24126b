using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Zero is PrimaryPerformer, so a default field writes PPRF rather than PRF.
/// </summary>
public enum CDA_x_ServiceEventPerformer
{
    /// <summary>
    /// primary performer
    /// </summary>
    [XmlEnum("PPRF")]
    PrimaryPerformer = 0,
    
    /// <summary>
    /// performer
    /// </summary>
    [XmlEnum("PRF")]
    Performer = 1,
    
    /// <summary>
    /// secondary performer
    /// </summary>
    [XmlEnum("SPRF")]
    SecondaryPerformer = 2,
}
