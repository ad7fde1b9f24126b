/*
 * Maps a CDA document section to and from XML through XmlSerializer. Each coded attribute is
 * stored as a raw string, and an [XmlIgnore] enum property reads and writes that same string, so
 * both views share one value. Child sections nest through Components, each of which wraps another
 * section.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_Section : CDA_Base
    {
        [XmlAttribute("ID", DataType = "ID")]
        public string? ID { get; set; }

        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get { return CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor); }
            // Assigning null clears the string, and XmlSerializer then leaves the nullFlavor
            // attribute out of the output.
            set { NullFlavor = value != null ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }
        }

        /// <summary>
        /// Fixed value: "DOCSECT" (document section).
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_ActClassRecordOrganizer ClassCodeEnum
        {
            // A missing or unparsable classCode reads as DocumentSection, but the getter never
            // stores it, so a null ClassCode is still left out of the XML until the setter or
            // ClassCode is assigned.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassRecordOrganizer>(ClassCode, CDA_ActClassRecordOrganizer.DocumentSection); }
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Fixed value: "EVN" (event).
        /// </summary>
        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }

        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum
        {
            // The Event fallback only changes what this getter reports; serialization still writes
            // the raw MoodCode string.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMood>(MoodCode, CDA_ActMood.Event); }
            set { MoodCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateIds { get; set; }

        [XmlElement("id")]
        public CDA_II? Id { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        [XmlElement("title")]
        public string? Title { get; set; }

        /// <summary>
        /// Text (plaintext) or MultiMedia (image)
        /// </summary>
        [XmlElement("text", Namespace = "urn:hl7-org:v3")]
        public XmlElement? Text { get; set; }

        /// <summary>
        /// Informational. if, the element gets omited, the value ist inherited from the Document
        /// </summary>
        [XmlElement("confidentialityCode")]
        public CDA_CE? ConfidentialityCode { get; set; }

        /// <summary>
        /// Informational. if, the element gets omited, the value ist inherited from the Document
        /// </summary>
        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        [XmlElement("subject")]
        public CDA_Subject? Subject { get; set; }

        [XmlElement("author")]
        public List<CDA_Author>? Authors { get; set; }

        [XmlElement("informant")]
        public List<CDA_Informant>? Informants { get; set; }

        [XmlElement("entry")]
        public List<CDA_Entry>? Entries { get; set; }

        /// <summary>
        /// Each CDA_SectionComponent starts with its own new CDA_Section, so sections can nest to
        /// any depth and a component is never left without a section.
        /// </summary>
        [XmlElement("component")]
        public List<CDA_SectionComponent>? Components { get; set; }
    }
}
