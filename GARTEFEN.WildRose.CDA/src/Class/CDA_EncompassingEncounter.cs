/*
 * Maps an encompassing encounter to XML. Its classCode and moodCode attributes have enum views
 * that default to Encounter and Event. The elements are templateId and id lists, code elements, a
 * responsible party, encounter participants, a location and an effectiveTime. Only EffectiveTime
 * is created on construction; every other element property starts null and writes nothing until
 * assigned.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a EncompassingEncounter according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_EncompassingEncounter : CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; }

        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClass>(ClassCode, CDA_ActClass.Encounter);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; }
        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMood>(MoodCode, CDA_ActMood.Event);
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of TemplateIds
        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }

        // 2. Assemble a list of IIs
        [XmlElement("id")]
        public List<CDA_II> Id { get; set; }

        [XmlElement("code")]
        public CDA_CE Code { get; set; }
        /// <summary>
        /// Written in the urn:hl7-org:sdtc namespace, which is why the C# name carries an Sdtc
        /// prefix. The dischargeDispositionCode below stays in the class's own namespace.
        /// </summary>
        [XmlElement("admissionReferralSourceCode", Namespace = "urn:hl7-org:sdtc")]
        public CDA_CE SdtcAdmissionReferralSourceCode { get; set; }
        [XmlElement("dischargeDispositionCode")]
        public CDA_CE DischargeDispositionCode { get; set; }
        [XmlElement("responsibleParty")]
        public CDA_EncompassingEncounterResponsibleParty ResponsibleParty { get; set; }
        /// <summary>
        /// Each participant is written as its own encounterParticipant element, with no wrapper
        /// element around the list.
        /// </summary>
        [XmlElement("encounterParticipant")]
        public List<CDA_EncounterParticipant> EncounterParticipant { get; set; }
        [XmlElement("location")]
        public CDA_EncompassingEncounterLocation Location { get; set; }
        [XmlElement("effectiveTime")]
        public CDA_IVL_TS EffectiveTime { get; set; } = new ();
    }
}
