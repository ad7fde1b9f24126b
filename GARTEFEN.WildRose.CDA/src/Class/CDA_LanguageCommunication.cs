/*
 * Holds a language communication entry for XmlSerializer and declares only child elements. Every
 * member is optional, and a null one is not written.
 */
using GARTEFEN.WildRose.CDA.DataType;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_LanguageCommunication : CDA_Base
    {
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        [XmlElement("modeCode")]
        public CDA_CE? ModeCode { get; set; }

        [XmlElement("proficiencyLevelCode")]
        public CDA_CE? ProficiencyLevelCode { get; set; }

        [XmlElement("preferenceInd")]
        public CDA_BL? PreferenceInd { get; set; }
    }
}
