/*
 * Maps a generic entity to XML. Its classCode and determinerCode attributes have enum views
 * through CDAUtil_Enum that default to Entity and Instance. The elements are templateId, id, code
 * and desc.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a Entity according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_Entity : CDA_Base
    {
        /// <summary>
        /// Starts as an empty string, so a classCode attribute is written even if the caller never
        /// sets one.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        [XmlIgnore]
        public CDA_EntityClassRoot ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityClassRoot>(ClassCode, CDA_EntityClassRoot.Entity);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("determinerCode")]
        public string DeterminerCode { get; set; }
        [XmlIgnore]
        public CDA_EntityDeterminer DeterminerCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityDeterminer>(DeterminerCode, CDA_EntityDeterminer.Instance);
            set => DeterminerCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of TemplateIds
        [XmlElement("templateId", IsNullable = false)]
        public List<CDA_II> TemplateId { get; set; }

        // 2. Assemble a list of IIs
        [XmlElement("id", IsNullable = false)]
        public List<CDA_II> Id { get; set; }

        /// <summary>
        /// IsNullable = false on these elements means a null value is left out rather than written
        /// as an xsi:nil element.
        /// </summary>
        [XmlElement(ElementName = "code", IsNullable = false)]
        public CDA_CE? Code { get; set; }
        [XmlElement(ElementName = "desc", IsNullable = false)]
        public CDA_ED Desc { get; set; }   
    }
}
