using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Only the single-letter codes appear in XML; changing them breaks reading of existing documents,
/// while renumbering members does not.
/// </summary>
public enum CDA_SetOperator
{
    /// <summary>
    /// Intersection
    /// </summary>
    [XmlEnum("I")]
    Intersection = 0,
    
    /// <summary>
    /// Inclusive Or
    /// </summary>
    [XmlEnum("U")]
    InclusiveOr = 1,
    
    /// <summary>
    /// Exclusive Or
    /// </summary>
    [XmlEnum("X")]
    ExclusiveOr = 2,
    
    /// <summary>
    /// Difference
    /// </summary>
    [XmlEnum("D")]
    Difference = 3,
}
