/*
 * Holds an external act for XmlSerializer. The classCode and moodCode values are kept as raw
 * strings, which are the only form written. Each has an XmlIgnore enum view that parses the string
 * on read and overwrites it on write.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_ExternalAct: CDA_Base
    {
        /// <summary>
        /// Starts empty rather than null, so an untouched instance is written with classCode=""
        /// instead of leaving the attribute out.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClass.DocumentClinical);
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
    }
}
