using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// SERVICE EVENT. A healthcare service event, e.g. a surgical procedure with all relevant participations
    /// at the compilation time point. This is a sensible extension in the meaning of the CDA model.
    /// </summary>
	public class CDA_ServiceEvent : CDA_Base
    {
        /// <summary>
        /// Fixed value: "PROC"
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// An empty or unknown ClassCode reads as Act, not as the described "PROC".
        /// </summary>
        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            // The default is used only for reading; ClassCode keeps its empty string until
            // assigned.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClass>(ClassCode, CDA_ActClass.Act); }
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Fixed value: "EVN" (event)
        /// </summary>
        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }

        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum
        {
            // Missing MoodCode reads as Event; the null string means the attribute is left out.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMood>(MoodCode, CDA_ActMood.Event); }
            set { MoodCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Several ids are allowed here, unlike the single id of a section.
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        [XmlElement("effectiveTime")]
        public CDA_IVL_TS? EffectiveTime { get; set; }

        /// <summary>
        /// Uses CDA_Performer1, a different type from the performers on substance administration
        /// and supply.
        /// </summary>
        [XmlElement("performer")]
        public List<CDA_Performer1>? Performer { get; set; }
    }
}
