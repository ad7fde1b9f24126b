using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Order
    /// </summary>
    /// <remarks>
    /// base type of Order classes.
    /// </remarks>
    public class CDA_Order : CDA_Base
    {
        /// <summary>
        /// Class Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActClass ClassCodeEnum
        {
            // Unparsed or empty classCode reads as DocumentClinical, not as an observation class.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClass>(ClassCode, CDA_ActClass.DocumentClinical);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Morr Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActMoodIntent MoodCodeEnum
        {
            // Unparsed or absent moodCode reads as RequestOrder.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMoodIntent>(MoodCode, CDA_ActMoodIntent.RequestOrder);
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Identification (multiple)
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; } = new();

        /// <summary>
        /// Code
        /// </summary>
        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        /// <summary>
        /// Willingness of author
        /// </summary>
        /// <remarks>
        /// A code signifying the priority of the Order. (e.g., for laboratory orders, the priority of the specimen, such as “stat” and “routine.”)
        /// </remarks>
        [XmlElement("priorityCode")]
        public CDA_CE? PriorityCode { get; set; }

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Mood Code
        /// </summary>
        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }
    }
}
