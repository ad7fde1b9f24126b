/*
 * Maps component relationship codes to members; Component, declared first, is the default value
 * zero and serializes as COMP.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActRelationshipHasComponent
{
    [XmlEnum("COMP")] Component,
    [XmlEnum("CTRLV")] ControlVariable,
    [XmlEnum("MBR")] Member,
    [XmlEnum("STEP")] Step,
    [XmlEnum("ARR")] Arrival,
    [XmlEnum("DEP")] Departure,
    [XmlEnum("PART")] Participation,
}
