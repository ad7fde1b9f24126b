/*
 * Maps a link from one clinical statement to a nested one. It has an enum view of typeCode and
 * three indicator attributes (inversion, context conduction, negation), each stored as a nullable
 * bool. It also has optional sequenceNumber and seperatableInd elements, and nine optional
 * statement children that are written under their own element names when set.
 */
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_EntryRelationship : CDA_InfrastructureRoot
    {
        [XmlIgnore]
        public CDA_x_ActRelationshipEntryRelationship TypeCodeEnum
        {
            // An empty or unrecognized typeCode reads as Cause; because TypeCode starts as an
            // empty string, a new instance reports Cause until a code is assigned.
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_x_ActRelationshipEntryRelationship.Cause);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("inversionInd")]
        public string? InversionInd
        {
            // Each indicator keeps only the nullable bool: null omits the attribute, and parsing
            // treats only "true" in any case as true, so every other non-empty text round-trips as
            // "false".
            get => InversionIndBool == null ? null : (InversionIndBool.Value ? "true" : "false");
            set => InversionIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        [XmlIgnore]
        public bool? InversionIndBool { get; set; }

        [XmlAttribute("contextConductionInd")]
        public string? ContextConductionInd
        {
            get => ContextConductionIndBool == null ? null : (ContextConductionIndBool.Value ? "true" : "false");
            set => ContextConductionIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        [XmlIgnore]
        public bool? ContextConductionIndBool { get; set; }

        [XmlAttribute("negationInd")]
        public string? NegationInd
        {
            get => NegationIndBool == null ? null : (NegationIndBool.Value ? "true" : "false");
            set => NegationIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        [XmlIgnore]
        public bool? NegationIndBool { get; set; }

        /// <summary>
        /// Defaults to an empty string rather than null, so the serializer writes typeCode="" when
        /// no code has been assigned.
        /// </summary>
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; } = string.Empty;

        [XmlElement("sequenceNumber")]
        public CDA_INT? SequenceNumber { get; set; }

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
