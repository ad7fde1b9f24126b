using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Material
    /// </summary>
    /// <remarks>
    /// Material is a drug or a chemical used in a participation with a Manufactured Product class.
    /// </remarks>
    public class CDA_Material : CDA_Base
    {
        /// <summary>
        /// Null Flavor
        /// </summary>
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        /// <summary>
        /// Null Flavor Enum
        /// </summary>
        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            // An absent or empty nullFlavor attribute reads as null here, so callers can test
            // presence without string checks.
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            // Clearing the enum removes the attribute from the output rather than writing an empty
            // string.
            set => NullFlavor = value == null ? null : CDAUtil_Enum.ToXmlEnum<CDA_NullFlavor>(value.Value);
        }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// A code identifying the kind of material (e.g., Tylenol 650mg Oral Tablet
        /// </summary>
        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        /// <summary>
        /// A common name for this kind of material (i.e., a non-proprietary name)
        /// </summary>
        [XmlElement("name")]
        public CDA_EN? Name { get; set; }

        /// <summary>
        /// Lot Number
        /// </summary>
        [XmlElement("lotNumberText")]
        public CDA_ST? LotNumberText { get; set; }

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; } = "MMAT";

        /// <summary>
        /// Determiner Code
        /// </summary>
        [XmlAttribute("determinerCode")]
        public string? DeterminerCode { get; set; } = "KIND";
    }
}
