/*
 * Maps an encounter participant to XML. It has assignedEntity, realmCode, typeId and templateId
 * elements and a time element, plus nullFlavor and typeCode attributes. Nothing is created on
 * construction, so every property starts null.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a EncounterParticipant according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_EncounterParticipant : CDA_Base
    {
        [XmlElement("assignedEntity")]
        public CDA_AssignedEntity AssignedEntity { get; set; }

        [XmlAttribute("nullFlavor")]
        public string NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }
        [XmlAttribute("typeCode")]
        public string TypeCode { get; set; }

        /// <summary>
        /// Unlike the other typeCode views, this one is nullable and supplies no default. Setting
        /// null clears TypeCode, so the attribute is left out.
        /// </summary>
        [XmlIgnore]
        public CDA_ParticipationType? TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_ParticipationType>(TypeCode);
            set => TypeCode = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }
        // 1. Assemble a list of RealmCodes
        [XmlElement("realmCode")]
        public List<CDA_CS> RealmCode { get; set; }
        // 2. Assemble a typeId
        [XmlElement("typeId")]
        public CDA_II TypeId { get; set; }   
        // 3. Assemble a list of templateIDs

        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }   
   
        /// <summary>
        /// Uses the HL7 interval type, so the time can carry a range rather than a single point.
        /// </summary>
        [XmlElement("time")]
        public CDA_IVL_TS Time { get; set; }
    }
}
