/*
 * Holds a labeled drug entity for XmlSerializer, with defaulted class and determiner attributes,
 * an optional nullFlavor, and optional code and name.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_LabeledDrug : CDA_Base
    {
        /// <summary>
        /// These defaults are set on construction and written unless replaced. There is no enum
        /// view, so only raw strings can be assigned.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "MMAT";

        [XmlAttribute("determinerCode")]
        public string DeterminerCode { get; set; } = "KIND";

        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        [XmlElement("name")]
        public CDA_EN? Name { get; set; }
    }
}
