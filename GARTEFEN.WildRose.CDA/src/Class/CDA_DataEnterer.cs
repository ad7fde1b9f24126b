/*
 * Maps the data enterer participation to XML. An assignedEntity element and a time element are
 * created on construction. The contextControlCode, nullFlavor and typeCode attributes are raw
 * strings, each mirrored by an [XmlIgnore] enum that converts through CDAUtil_Enum on every
 * access. The RealmCode and TemplateId lists start null, so they write no elements until assigned.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a DataEnterer according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_DataEnterer : CDA_Base
    {
        [XmlElement("assignedEntity")]
        public CDA_AssignedEntity AssignedEntity { get; set; } = new();

        [XmlAttribute("contextControlCode")]
        public string ContextControlCode { get; set; }

        [XmlIgnore]
        public CDA_ContextControl ContextControlCodeEnum
        {
            // Passes Overridable as the default. Like the other enum views it keeps no state of
            // its own, so the string is the only stored value.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ContextControl>(ContextControlCode, CDA_ContextControl.Overridable);
            set => ContextControlCode = CDAUtil_Enum.ToXmlEnum(value);
        }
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

        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ParticipationType>(TypeCode, CDA_ParticipationType.DataEntryPerson);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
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
        /// Created empty, so a time element is written even if the caller never sets it, unless
        /// Time is set to null.
        /// </summary>
        [XmlElement(ElementName = "time")]
        public CDA_TS Time { get; set; } = new();
    }
}
