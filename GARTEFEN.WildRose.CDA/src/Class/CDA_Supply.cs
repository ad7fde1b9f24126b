using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// SUPPLY. An act of supplying a product. The product itself is part of the typeCode name and modeled as a
    /// ManufacturedProduct as Role scoped by an Organization entity.
    /// </summary>
	public class CDA_Supply : CDA_Base
    {
        /// <summary>
        /// Fixed value: "SPLY" (supply)
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "SPLY";

        /// <summary>
        /// Fixed value: "EVN" (event)
        /// </summary>
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; } = "EVN";

        /// <summary>
        /// Supply has no typed enum views; ClassCode and MoodCode are read and written only as raw
        /// strings.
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

        /// <summary>
        /// Null lists are left out entirely; an empty list also writes no elements.
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        [XmlElement("code")]
        public CDA_CD? Code { get; set; }

        [XmlElement("text")]
        public CDA_ED? Text { get; set; }

        [XmlElement("statusCode")]
        public CDA_CS? StatusCode { get; set; }

        /// <summary>
        /// The CDA_IVL_TS is the default case, but also used: Ingredients (Rezept), Treatments (like "every morning")
        /// </summary>
        [XmlElement("effectiveTime")]
        public List<object>? EffectiveTime { get; set; }

        /// <summary>
        /// treatment prescriptions. For example: 
        /// Take 2 pills per day
        /// Take 1 pill in the morning 
        /// Take 3 pills at night
        /// </summary>
        [XmlElement("priorityCode")]
        public List<CDA_CE>? PriorityCode { get; set; }

        [XmlElement("repeatNumber")]
        public CDA_IVL_INT? RepeatNumber { get; set; }

        /// <summary>
        /// Carried as a CDA_BL element, not as a string attribute like NegationInd.
        /// </summary>
        [XmlElement("independentInd")]
        public CDA_BL? IndependentInd { get; set; }


        /// <summary>
        /// A single physical quantity; unlike dose quantity on substance administration it is not
        /// an interval.
        /// </summary>
        [XmlElement("quantity")]
        public CDA_PQ? Quantity { get; set; }

        [XmlElement("expectedUseTime")]
        public CDA_IVL_TS? ExpectedUseTime { get; set; }

        /// <summary>
        /// PRODUCT. The Supply Act to produce the typeCode "PRD" (product) uses the ManufacturedProduct entity that is scoped by the corresponding organization entity.
        /// </summary>
        [XmlElement("product")]
        public CDA_SupplyProduct? Product { get; set; }

        [XmlElement("subject")]
        public CDA_Subject? Subject { get; set; }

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

        [XmlElement("entryRelationship")]
        public List<CDA_EntryRelationship>? EntryRelationship { get; set; }

        [XmlElement("reference")]
        public List<CDA_Reference>? Reference { get; set; }

        [XmlElement("precondition")]
        public List<CDA_Precondition>? Precondition { get; set; }
    }
}
