/*
 * Maps an encounter act to XML for XmlSerializer. classCode starts as "ENC" and has an enum view
 * through CDAUtil_Enum, while moodCode is kept only as a raw string. The elements are declared in
 * this order: realmCode, typeId, templateId and id, then code, text, statusCode and effectiveTime,
 * then the related subject, specimen, performer, author, informant, participant,
 * entryRelationship, reference and precondition. No element property has an initializer, so only
 * what the caller assigns is written.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a Encounter according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_Encounter : CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "ENC";
        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClass>(ClassCode, CDA_ActClass.Encounter);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        /// <summary>
        /// Starts as an empty string, so a moodCode attribute is written even when nothing is set.
        /// There is no enum view, so callers set the raw code directly.
        /// </summary>
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; } = string.Empty;
        // 1. Assemble a list of RealmCodes
        [XmlElement("realmCode")]
        public List<CDA_CS> RealmCode { get; set; }
        // 2. Assemble a typeId
        [XmlElement("typeId")]
        public CDA_II TypeId { get; set; }   
        // 3. Assemble a list of templateIDs

        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }   
     
        // 4. Assemble a list of IIs
        [XmlElement("id")]
        public List<CDA_II> Id { get; set; }

        [XmlElement("code")]
        public CDA_CD Code { get; set; }
        [XmlElement("text")]
        public CDA_ED? Text { get; set; }
        [XmlElement("statusCode")]
        public CDA_CS? StatusCode { get; set; }
        [XmlElement("effectiveTime")]
        public CDA_IVL_TS? EffectiveTime { get; set; }
        [XmlElement("dischargeDispositionCode", Namespace = "urn:hl7-org:sdtc")]
        public CDA_CE? DischargeDispositionCode { get; set; }
        [XmlElement("priorityCode")]
        public CDA_CE? PriorityCode { get; set; }
        /// <summary>
        /// Several types here are fully qualified with the Infrastructure namespace, which this
        /// file does not import.
        /// </summary>
        [XmlElement("subject")]
        public GARTEFEN.WildRose.CDA.Infrastructure.CDA_Subject? Subject { get; set; }
        [XmlElement("specimen")]
        public List<GARTEFEN.WildRose.CDA.Infrastructure.CDA_Specimen>? Specimen { get; set; }
        /// <summary>
        /// Each list item becomes its own repeated element, and a null or empty list writes none.
        /// </summary>
        [XmlElement("performer")]
        public List<CDA_Performer2>? Performer { get; set; }
        [XmlElement("author")]
        public List<CDA_Author>? Author { get; set; }
        [XmlElement("informant")]
        public List<GARTEFEN.WildRose.CDA.Infrastructure.CDA_Informant>? Informant { get; set; }
        [XmlElement("participant")]
        public List<CDA_Participant2>? Participant { get; set; }
        [XmlElement("entryRelationship")]
        public List<GARTEFEN.WildRose.CDA.Infrastructure.CDA_EntryRelationship>? EntryRelationship { get; set; }
        [XmlElement("reference")]
        public List<GARTEFEN.WildRose.CDA.Infrastructure.CDA_Reference>? Reference { get; set; }
        [XmlElement("precondition")]
        public List<CDA_Precondition>? Precondition { get; set; }
    }
}
