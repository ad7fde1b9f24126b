using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// SUBSTANCE ADMINISTRATION A generic act of introducing a substance in any manner to the subject.
    /// </summary>
    public class CDA_SubstanceAdministration : CDA_Base
    {
        /// <summary>
        /// Fixed value: "SBADM" (substance administration)
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "SBADM";

        /// <summary>
        /// ClassCode starts as "SBADM", so the fallback here applies only to empty or unknown text.
        /// </summary>
        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            // SubstanceAdministration is returned for unparseable values, hiding them from enum
            // callers.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClass>(ClassCode, CDA_ActClass.SubstanceAdministration); }
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Fixed value: "EVN" (Event), it is planned to introduce also INT (Intent), RQO (Request), PRP (Proposal), APT (Appointment) for CDA-R+
        /// </summary>
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; } = string.Empty;

        /// <summary>
        /// Null by default, so no realmCode element is written unless it is set.
        /// </summary>
        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        /// <summary>
        /// Informational (and legacy), should be set to: root = "2.16.840.1.113883.1.3", extension = "POCD_HD000040" (CDA-R1)
        /// </summary>
        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        [XmlElement("code")]
        public CDA_CD? Code { get; set; }

        /// <summary>
        /// Serialized form of NegationIndBool; null leaves the attribute out, and unparseable text
        /// is dropped.
        /// </summary>
        [XmlAttribute("negationInd")]
        public string? NegationInd
        {
            get { return NegationIndBool.HasValue ? (NegationIndBool.Value ? "true" : "false") : null; }
            set { NegationIndBool = CDAUtil_Convert.TextToBoolNullable(value); }
        }

        /// <summary>
        /// Null means "not stated", which differs from false in the output.
        /// </summary>
        [XmlIgnore]
        public bool? NegationIndBool { get; set; }

        [XmlElement("text")]
        public CDA_ED? Text { get; set; }

        [XmlElement("statusCode")]
        public CDA_CS? StatusCode { get; set; }

        [XmlElement("priorityCode")]
        public CDA_CE? PriorityCode { get; set; }

        /// <summary>
        /// An interval, so a range of repeats can be given as well as a single count.
        /// </summary>
        [XmlElement("repeatNumber")]
        public CDA_IVL_INT? RepeatNumber { get; set; }

        [XmlElement("routeCode")]
        public CDA_CE? RouteCode { get; set; }

        [XmlElement("approachSiteCode")]
        public List<CDA_CD>? ApproachSiteCode { get; set; }

        [XmlElement("doseQuantity")]
        public CDA_IVL_PQ? DoseQuantity { get; set; }

        [XmlElement("rateQuantity")]
        public CDA_IVL_PQ? RateQuantity { get; set; }

        /// <summary>
        /// Ratio of two quantities, for example a maximum dose per time period.
        /// </summary>
        [XmlElement("maxDoseQuantity")]
        public CDA_RTO_PQ_PQ? MaxDoseQuantity { get; set; }

        [XmlElement("administrationUnitCode")]
        public CDA_CE? AdministrationUnitCode { get; set; }

        /// <summary>
        /// CONSUMABLE. The SubstanceAdministration Act to produce the typeCode "CSM" (consumable) supplies a consumable role for a
        ///ManufacturedProduct entity as the playing Entity scoped by a Manue facturedProduct.
        /// </summary>
        [XmlElement("consumable")]
        public CDA_SubstanceAdministrationConsumable? Consumable { get; set; }

        [XmlElement("subject")]
        public CDA_Subject? Subject { get; set; }

        /// <summary>
        /// Repeatable participations stay null until assigned; an empty list writes nothing.
        /// </summary>
        [XmlElement("specimen")]
        public List<CDA_Specimen>? Specimen { get; set; }

        [XmlElement("performer")]
        public List<CDA_Performer2>? Performer { get; set; }

        [XmlElement("author")]
        public List<CDA_Author>? Author { get; set; }

        [XmlElement("informant")]
        public List<CDA_Informant>? Informant { get; set; }

        [XmlElement("participant")]
        public List<CDA_Participant2>? Participant { get; set; }

        /// <summary>
        /// Links further nested entries, so a substance administration can contain other acts.
        /// </summary>
        [XmlElement("entryRelationship")]
        public List<CDA_EntryRelationship>? EntryRelationship { get; set; }

        [XmlElement("reference")]
        public List<CDA_Reference>? Reference { get; set; }

        [XmlElement("precondition")]
        public List<CDA_Precondition>? Precondition { get; set; }
    }
}
