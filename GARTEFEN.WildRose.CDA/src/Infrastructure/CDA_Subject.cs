using GARTEFEN.WildRose.CDA.Class;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Infrastructure
{
    /// <summary>
    /// Subject participation. TypeCode and ContextControlCode hold the raw attributes and stay out
    /// of the XML while null. Their enum views pass Subject and Overridable as fallbacks, and
    /// setting an enum view overwrites the raw text. RelatedSubject starts as a new instance, so a
    /// relatedSubject element is written even when nothing in it is set.
    /// </summary>
    public class CDA_Subject : CDA_InfrastructureRoot
    {
        /// <summary>
        /// A person that is the target of the service action.
        /// yet to have a role in the Reference Information Model.
        /// </summary>
        public CDA_Subject() { }

        /// <summary>
        /// Type Code
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; } = null;
        /// <summary>
        /// Type Code Enum (SBJ)
        /// </summary>
        [XmlIgnore]
        public CDA_ParticipationTargetSubject TypeCodeEnum { get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ParticipationTargetSubject.Subject); set => TypeCode = CDAUtil_Enum.ToXmlEnum(value); }


        /// <summary>
        /// Context Control Code
        /// </summary>
        [XmlAttribute("contextControlCode")]
        public string? ContextControlCode { get; set; } = null;
        /// <summary>
        /// Context Control Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ContextControl ContextControlCodeEnum { get => CDAUtil_Enum.TryParseXmlEnumEx(ContextControlCode, CDA_ContextControl.Overridable); set => ContextControlCode = CDAUtil_Enum.ToXmlEnum(value); }

        /// <summary>
        /// Awareness Code
        /// </summary>
        [XmlElement("awarenessCode")]
        public CDA_CE? AwarenessCode { get; set; }

        /// <summary>
        /// Related Subject (BirthPerson)
        /// </summary>
        [XmlElement("relatedSubject")]
        public CDA_RelatedSubject RelatedSubject { get; set; } = new CDA_RelatedSubject();
    }
}
