using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// "What" we are talking about when we mention an entity.
/// </summary>
public enum CDA_EntityDeterminer
{
    /// <summary>
    /// Instance
    /// Corresponds to the class definition.
    /// </summary>
    [XmlEnum("INSTANCE")] Instance,
    /// <summary>
    /// Defined extension.
    /// </summary>
    [XmlEnum("GROUP")] Group,
    /// <summary>
    /// Refers to the form when a generic definition, (or abstraction) is used to talk about many actual instances. e.g. Babe Ruth’s rookie card .
    /// </summary>
    [XmlEnum("KIND")] Kind,
    /// <summary>
    /// Refers to a form when a generic definition (analogous to "kind" above) is used to talk about many actual collections (analogous to the group above).
    /// </summary>
    [XmlEnum("GROUPKIND")] GroupKind
}
