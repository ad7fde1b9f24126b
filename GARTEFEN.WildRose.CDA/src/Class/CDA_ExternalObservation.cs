/*
 * Holds an external observation for XmlSerializer, writing classCode and moodCode from raw strings
 * that XmlIgnore enum views parse and overwrite.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_ExternalObservation: CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// A read always yields a CDA_ActClassObservation, with Observation handed to the parser
        /// alongside the string.
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassObservation ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClassObservation.Observation);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }

        /// <summary>
        /// Unlike the class code view, this one is nullable; assigning null clears MoodCode, and
        /// XmlSerializer then leaves the moodCode attribute out.
        /// </summary>
        [XmlIgnore]
        public CDA_ActMood? MoodCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_ActMood>(MoodCode);
            set => MoodCode = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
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
