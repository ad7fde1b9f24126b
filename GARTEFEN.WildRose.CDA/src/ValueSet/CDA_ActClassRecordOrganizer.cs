/*
 * Maps record organizer class codes to members so XmlSerializer writes the quoted code text
 * instead of the member name.
 */
using System.Xml.Serialization;
#pragma warning disable CS1591
// ReSharper disable InconsistentNaming
namespace GARTEFEN.WildRose.CDA.ValueSet;

public enum CDA_ActClassRecordOrganizer
{
    /// <summary>
    /// Declared first, so it has value zero and is the default: an unassigned field of this type
    /// serializes as COMPOSITION.
    /// </summary>
    [XmlEnum("COMPOSITION")] Composition,
    [XmlEnum("DOC")] Document,
    [XmlEnum("DOCCLIN")] ClinicalDocument,
    [XmlEnum("CDALVLONE")] CdaLevelOneClinicalDocument,
    [XmlEnum("CONTAINER")] RecordContainer,
    [XmlEnum("CATEGORY")] Category,
    [XmlEnum("DOCBODY")] DocumentBody,
    [XmlEnum("DOCSECT")] DocumentSection,
    [XmlEnum("TOPIC")] Topic,
    [XmlEnum("EXTRACT")] Extract,
    [XmlEnum("EHR")] ElectronicHealthRecord,
    [XmlEnum("FOLDER")] Folder,
    [XmlEnum("GROUPER")] Grouper,
    [XmlEnum("CLUSTER")] Cluster
}
