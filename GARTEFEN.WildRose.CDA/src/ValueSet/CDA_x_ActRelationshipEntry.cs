using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Zero is Component, so an unset field of this type serializes as COMP.
/// </summary>
public enum CDA_x_ActRelationshipEntry
{
    /// <summary>
    /// has component
    /// </summary>
    [XmlEnum("COMP")]
    Component = 0,
    
    /// <summary>
    /// derived from
    /// </summary>
    [XmlEnum("DRIV")]
    DerivedFrom = 1,
}
