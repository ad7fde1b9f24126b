/*
 * Maps a custodian organization to XML. Its classCode and determinerCode attributes are nullable
 * strings with enum views through CDAUtil_Enum, and the optional elements are templateId, id,
 * name, telecom and addr. Id starts as an empty list, so ids can be added without a null check,
 * while TemplateId starts null.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a CustodianOrganization according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_CustodianOrganization : CDA_Base
    {
        /// <summary>
        /// Has no initializer, so a new instance writes no classCode attribute until ClassCode or
        /// ClassCodeEnum is set.
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_EntityClassOrganization ClassCodeEnum
        {
            get => 
                CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityClassOrganization>(ClassCode, CDA_EntityClassOrganization.Organization);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("determinerCode")]
        public string? DeterminerCode { get; set; }
        [XmlIgnore]
        public CDA_EntityDeterminer DeterminerCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityDeterminer>(DeterminerCode, CDA_EntityDeterminer.Instance);
            set => DeterminerCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of TemplateIds
        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }

        // 2. Assemble a list of IIs
        [XmlElement("id")]
        public List<CDA_II> Id { get; set; } = [];

        /// <summary>
        /// Name, telecom and addr are nullable, and a null value writes no element.
        /// </summary>
        [XmlElement(ElementName = "name")]
        public CDA_ON? Name { get; set; }
        [XmlElement(ElementName = "telecom")]
        public CDA_TEL? Telecom { get; set; }
        [XmlElement(ElementName = "addr")]
        public CDA_AD? Addr { get; set; }
    }
}
