using System.Xml.Serialization;

#pragma warning disable CS1591
// ReSharper disable InconsistentNaming

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// Type of an entity (whether patient, practitioner, or organization) name part. e.g. given, family, prefix, suffix.
/// </summary>
public enum CDA_EntityNamePartType
{
    /// <summary>
    /// Only these five name part types are accepted; any other type code throws during
    /// deserialization.
    /// </summary>
    [XmlEnum("DEL")] Delimiter,
    [XmlEnum("FAM")] Family,
    [XmlEnum("GIV")] Given,
    [XmlEnum("PFX")] Prefix,
    [XmlEnum("SFX")] Suffix
}
