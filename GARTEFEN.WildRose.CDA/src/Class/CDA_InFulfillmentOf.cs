/*
 * Links to an order element for XmlSerializer, with nullFlavor and typeCode written from raw
 * strings that enum views parse and overwrite.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_InFulfillmentOf : CDA_Base
    {
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        /// <summary>
        /// Nullable view: assigning null clears NullFlavor, so the attribute is dropped from
        /// output.
        /// </summary>
        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }

        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        /// <summary>
        /// Non-nullable view: a read gives a CDA_ParticipationType even when TypeCode is null, with
        /// Fulfiller passed to the parser.
        /// </summary>
        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ParticipationType.Fulfiller);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Created eagerly, so an order element is written unless the property is set to null.
        /// </summary>
        [XmlElement("order")]
        public CDA_Order Order { get; set; } = new();
    }
}
