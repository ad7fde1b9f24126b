using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Indicates that a collection of entries are to be interpreted as part of a clinical document.
/// </summary>
public enum CDA_ActClassDocument
{
    /// <summary>
    /// A documentation type Act - this is a documentation type Act for which humans are the primary authors/generators.
    /// </summary>
    [XmlEnum("DOC")] Document,
    /// <summary>
    /// A clinical document for which humans are the primary authors/generators.
    /// </summary>
    [XmlEnum("DOCCLIN")] ClinicalDocument,
    /// <summary>
    /// A CDALevelOneClinicalDocument is a specialized ClinicalDocument that contains no structured markup within the CDA narrative section, but includes an externalDocument ACT representing a legacy PDF document .
    /// </summary>
    [XmlEnum("CDALVLONE")] CDALevelOneClinicalDocument
}
