/*
 * Maps a device entity to XML. It has classCode and determinerCode attribute strings with enum
 * views through CDAUtil_Enum, a templateId list, a coded code element, and plain-text
 * manufacturerModelName and softwareName elements.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a Device according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_Device : CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        [XmlIgnore]
        public CDA_EntityClassDevice ClassCodeEnum
        {
            // Recomputed from ClassCode on each get, with Device as the default.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityClassDevice>(ClassCode, CDA_EntityClassDevice.Device);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        [XmlAttribute("determinerCode")]
        public string DeterminerCode { get; set; }
        [XmlIgnore]
        public CDA_EntityDeterminer DeterminerCodeEnum
        {
            // Passes Instance as the default, the same default the other entity classes here use
            // for determinerCode.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityDeterminer>(DeterminerCode, CDA_EntityDeterminer.Instance);
            set => DeterminerCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of TemplateIds
        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }

        [XmlElement("code")]
        public CDA_CE Code { get; set; }
        /// <summary>
        /// Plain strings serialize as element text, and a null value writes no element.
        /// </summary>
        [XmlElement("manufacturerModelName")]
        public string ManufacturerModelName { get; set; }
        [XmlElement("softwareName")]
        public string SoftwareName { get; set; }
    }
}
