/*
 * Holds an external document for XmlSerializer, shaped like the external act but with a document
 * class code and added setId and versionNumber elements. The raw attribute strings are what gets
 * written, and the XmlIgnore enum views read through them and write back into them.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_ExternalDocument: CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// The return type is not nullable, so a read yields a CDA_ActClassDocument even when
        /// ClassCode is empty.
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassDocument ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClassDocument.Document);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }

        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(MoodCode, CDA_ActMood.Event);
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        [XmlElement("code")]
        public CDA_CD? Code { get; set; }

        [XmlElement("text")]
        public CDA_ED? Text { get; set; }

        /// <summary>
        /// Emitted after text, because XmlSerializer follows declaration order.
        /// </summary>
        [XmlElement("setId")]
        public CDA_II? SetId { get; set; }

        [XmlElement("versionNumber")]
        public CDA_INT? VersionNumber { get; set; }
    }
}
