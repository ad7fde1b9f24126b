/*
 * Holds an information recipient participation for XmlSerializer. Both nullFlavor and typeCode are
 * optional strings with nullable enum views, so assigning null to either view clears the string
 * and leaves that attribute out of the output.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_InformationRecipient : CDA_Base
    {
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }

        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlIgnore]
        public CDA_ParticipationType? TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_ParticipationType>(TypeCode);
            set => TypeCode = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }

        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Initialized to a new instance, so an intendedRecipient element is written even if
        /// nothing is filled in, unless the property is set to null.
        /// </summary>
        [XmlElement("intendedRecipient")]
        public CDA_IntendedRecipient IntendedRecipient { get; set; } = new();
    }
}
