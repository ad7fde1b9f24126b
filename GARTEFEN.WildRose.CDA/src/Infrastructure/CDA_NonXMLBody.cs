/*
 * Maps a body whose content is carried as data in a single text element rather than in sections,
 * with classCode and moodCode each exposed as raw text and as an enum.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    public class CDA_NonXMLBody : CDA_InfrastructureRoot
    {
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_ActClassRecordOrganizer ClassCodeEnum
        {
            // A missing or unknown classCode reads as DocumentBody; the moodCode view below falls
            // back to Event in the same way.
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClassRecordOrganizer.DocumentBody);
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

        [XmlElement("confidentialityCode")]
        public CDA_CE? ConfidentialityCode { get; set; }

        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        /// <summary>
        /// Starts as an empty CDA_ED, so a text element is emitted even if never filled.
        /// </summary>
        [XmlElement("text")]
        public CDA_ED Text { get; set; } = new CDA_ED();
    }
}
