using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// RELATED ENTITY. A person or organization that is associated with the subject, e.g., contacts,
    /// guarantors, employers etc.
    /// </summary>
    public class CDA_RelatedEntity : CDA_Base
    {
        /// <summary>
        /// The playing entity. The class of role that is played.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Typed view of ClassCode for code that works with the enum; it is never serialized
        /// itself, only the string attribute is written.
        /// </summary>
        [XmlIgnore]
        public CDA_RoleClassMutualRelationship ClassCodeEnum
        {
            // An empty or unrecognized ClassCode reads back as Affiliate, so the getter cannot
            // tell a missing attribute from a real "Affiliate" value.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassMutualRelationship>(ClassCode, CDA_RoleClassMutualRelationship.Affiliate); }
            // Setting the enum always writes a non-empty string, so the attribute is emitted
            // afterwards.
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        /// <summary>
        /// Null lists are left out of the XML entirely, while an empty list also writes no
        /// elements, so both round-trip to the same output.
        /// </summary>
        [XmlElement("addr")]
        public List<CDA_AD>? Addr { get; set; }

        [XmlElement("telecom")]
        public List<CDA_TEL>? Telecom { get; set; }

        /// <summary>
        /// RELATED ENTITY (PERSON). Person as data type that is elsewhere always a record target, author,
        /// dataEnterer, informant, custodian, information recipient, participant, or subject of a CDA Section
        /// or an Entry. When as related entity with the class code PRS or CON, the person is used to
        /// record patient contacts, a family or legal guardian, persons to be contacted in emergency
        /// cases, treatment delivery and responsibility partners, e.g., a nursing staff, dealer of a
        /// medical product.
        /// </summary>
        [XmlElement("relatedPerson")]
        public CDA_Person? RelatedPerson { get; set; }

        /// <summary>
        /// Specifies the period of time during which the person or organization in the associated
        /// relationship was available. This time period is described in the playing entity and does not
        /// reflect the period of time the actual associate was available. Also note that this time period may
        /// not necessarily be the period of time that the relationship itself is in force.
        /// </summary>
        [XmlElement("effectiveTime")]
        public CDA_IVL_TS? EffectiveTime { get; set; }
    }
}
