/*
 * Holds an external procedure for XmlSerializer. The classCode and moodCode values are stored as
 * strings, the only form written, with XmlIgnore enum views that parse them on read and replace
 * them on write.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_ExternalProcedure: CDA_Base
    {
        /// <summary>
        /// Nullable and unset by default, so the attribute is omitted until assigned. ClassCodeEnum
        /// still returns a non-null value, with Procedure passed to the parser.
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_ActClassProcedure ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClassProcedure.Procedure);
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
