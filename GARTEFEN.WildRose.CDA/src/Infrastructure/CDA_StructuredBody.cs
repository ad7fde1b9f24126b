using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    /// <summary>
    /// A container for CDA sections.
    /// </summary>
    public class CDA_StructuredBody : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Class Code (DocumentBody)
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; } = null;
        /// <summary>
        /// Class Code Enum (DocumentBody)
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassRecordOrganizer ClassCodeEnum { get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_ActClassRecordOrganizer.DocumentBody); set => ClassCode = CDAUtil_Enum.ToXmlEnum(value); }

        /// <summary>
        /// Mood Code (EVN)
        /// </summary>
        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; } = null;
        /// <summary>
        /// Mood Code Enum (EVN)
        /// </summary>
        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum { get => CDAUtil_Enum.TryParseXmlEnumEx(MoodCode, CDA_ActMood.Event); set => MoodCode = CDAUtil_Enum.ToXmlEnum(value); }

        /// <summary>
        /// Confidentiality
        /// </summary>
        [XmlElement("confidentialityCode")]
        public CDA_CE? ConfidentialityCode { get; set; }

        /// <summary>
        /// Body Language
        /// </summary>
        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        /// <summary>
        /// The body of the CDA document consists either entirely of a non-XML body, or entirely of an XML body, or   
        /// a structured body as defined by this implementation guide.
        /// </summary>
        [XmlElement("component")]
        public List<CDA_StructuredBodyComponent> Components { get; set; } = new List<CDA_StructuredBodyComponent>();
    }

    /// <summary>
    /// CDA Structured Body Component (entry)
    /// </summary>
    public class CDA_StructuredBodyComponent : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Type Code (Section)
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; } = null;
        /// <summary>
        /// Type Code Value (Section)
        /// </summary>
        [XmlIgnore]
        public string TypeCodeValue { get => TypeCode ?? "COMP"; }

        /// <summary>
        /// This code specifies whether this section will be redefined by subsections that are contained within it.
        /// </summary>
        [XmlAttribute("contextConductionInd")]
        public string? ContextConductionInd { get => ContextConductionIndBool.HasValue ? (ContextConductionIndBool.Value ? "true" : "false") : null; set => ContextConductionIndBool = CDAUtil_Convert.TextToBoolNullable(value); }
        /// <summary>
        /// This code specifies whether this section will be redefined by subsections that are contained within it.
        /// </summary>
        [XmlIgnore]
        public bool? ContextConductionIndBool { get; set; } = null;

        /// <summary>
        /// CDA Section Body
        /// </summary>
        [XmlElement("section")]
        public CDA_Section Section { get; set; } = new CDA_Section();
    }
}
