/*
 * Maps one component of an organizer. It has a raw typeCode string with no enum view, a
 * contextConductionInd flag held as a nullable bool, and ordering and separability elements. It
 * also has nine optional clinical-statement children, each written under its own element name when
 * non-null.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_OrganizerComponent : CDA_InfrastructureRoot
    {
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlAttribute("contextConductionInd")]
        public string? ContextConductionInd
        {
            // Reading returns null when the bool is unset, so the serializer omits the attribute;
            // setting parses the text, and only "true" in any case yields true.
            get => ContextConductionIndBool == null ? null : (ContextConductionIndBool.Value ? "true" : "false");
            set => ContextConductionIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        [XmlIgnore]
        public bool? ContextConductionIndBool { get; set; }

        [XmlElement("sequenceNumber")]
        public CDA_INT? SequenceNumber { get; set; }

        /// <summary>
        /// This element is written in the urn:hl7-org:sdtc namespace, unlike the other elements
        /// here, which carry no Namespace setting.
        /// </summary>
        [XmlElement("priorityNumber", Namespace = "urn:hl7-org:sdtc")]
        public CDA_INT? PriorityNumber { get; set; }

        [XmlElement("seperatableInd")]
        public CDA_BL? SeperatableInd { get; set; }

        [XmlElement("act")]
        public CDA_Act? Act { get; set; }

        [XmlElement("encounter")]
        public CDA_Encounter? Encounter { get; set; }

        [XmlElement("observation")]
        public CDA_Observation? Observation { get; set; }

        [XmlElement("observationMedia")]
        public CDA_ObservationMedia? ObservationMedia { get; set; }

        [XmlElement("organizer")]
        public CDA_Organizer? Organizer { get; set; }

        [XmlElement("procedure")]
        public CDA_Procedure? Procedure { get; set; }

        [XmlElement("regionOfInterest")]
        public CDA_RegionOfInterest? RegionOfInterest { get; set; }

        [XmlElement("substanceAdministration")]
        public CDA_SubstanceAdministration? SubstanceAdministration { get; set; }

        [XmlElement("supply")]
        public CDA_Supply? Supply { get; set; }
    }
}
