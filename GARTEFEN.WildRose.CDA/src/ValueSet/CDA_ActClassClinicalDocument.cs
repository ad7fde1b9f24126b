/*
 * Maps the DOCCLIN and CDALVLONE class codes to enum members for XML serialization.
 */
using System.Xml.Serialization;

#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActClassClinicalDocument
{
    [XmlEnum("DOCCLIN")] ClinicalDocument,
    [XmlEnum("CDALVLONE")] CDALevelOne,
}
