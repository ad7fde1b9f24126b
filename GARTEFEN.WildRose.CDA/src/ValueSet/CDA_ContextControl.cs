/*
 * Maps context control codes to members; XmlSerializer reads and writes the two- or three-letter
 * quoted codes, not member names.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ContextControl
{
    [XmlEnum("OP")] Overridable,
    [XmlEnum("AN")] Ancestor,
    [XmlEnum("AP")] Apply,
    [XmlEnum("ON")] On,
    [XmlEnum("OFF")] Off,
    [XmlEnum("RL")] RemoveLink,
    [XmlEnum("ROL")] RemoveLinkAlias,
}
