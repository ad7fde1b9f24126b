/*
 * Maps procedure class codes to members; XmlSerializer writes and reads the quoted code, not the
 * member name.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActClassProcedure
{
    [XmlEnum("PROC")] Procedure,
    [XmlEnum("SBADM")] SubstanceAdministration,
    [XmlEnum("SBEXT")] SubstanceExtraction,
    [XmlEnum("SPECCOLLECT")] SpecimenCollection,
}
