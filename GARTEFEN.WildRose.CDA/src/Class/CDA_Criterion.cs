/*
 * Maps a criterion act to and from XML for XmlSerializer. The classCode and moodCode attributes
 * are stored as raw strings. The [XmlIgnore] enum properties convert those strings through
 * CDAUtil_Enum on every get and set, so callers can work with either form and the two stay in
 * step.
 */
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.DataType;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Class representing a Criterion according to the CDA UV
    /// See also: CDA_Base
    /// </summary>
    public class CDA_Criterion : CDA_Base
    {
        /// <summary>
        /// Starts as "OBS", so a new instance writes a classCode attribute without the caller
        /// setting one.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "OBS";

        [XmlIgnore]
        public CDA_ActClassObservation ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassObservation>(ClassCode, CDA_ActClassObservation.Observation);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; }

        [XmlIgnore]
        public CDA_ActMoodPredicate MoodCodeEnum
        {
            // Reads MoodCode on each access, with EventCriterion supplied as the default. Nothing
            // is cached, so a change to MoodCode shows up at once.
            get => 
                CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMoodPredicate>(
                    MoodCode, 
                    CDA_ActMoodPredicate.EventCriterion
                );
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }
        // 1. Assemble a list of TemplateIds
        [XmlElement("templateId")]
        public List<CDA_II> TemplateId { get; set; }

        [XmlElement(ElementName = "code")]
        public CDA_CD Code { get; set; }
        [XmlElement(ElementName = "text")]
        public CDA_ED? Text { get; set; }
    }
}
