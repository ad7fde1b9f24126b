using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// RELATED SUBJECT. A subject, usually a person, associated to the patient as data subject,
    /// e.g., a patient mother, a donor or foetus as a donor, or a related living subject associated to
    /// the patient, e.g., the patient husband as donor for a blood transfusion.
    /// </summary>
    public class CDA_RelatedSubject : CDA_Base
    {
        /// <summary>
        /// Initialized to empty rather than null, so the attribute is written even when no class
        /// code was given.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Starts as an empty list, unlike most other classes here, so callers can add template ids
        /// without a null check.
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II> TemplateIds { get; set; } = new List<CDA_II>();

        /// <summary>
        /// The role played by the person or organization in this association (e.g., "mother").
        /// </summary>
        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        [XmlElement("addr")]
        public List<CDA_AD>? Addr { get; set; }

        /// <summary>
        /// Left null by default; callers must create the list before adding entries.
        /// </summary>
        [XmlElement("telecom")]
        public List<CDA_TEL>? Telecoms { get; set; }

        /// <summary>
        /// SUBJECT. The notional "target" of an Act. A RELATED SUBJECT represents a person
        /// related to the patient as the subject of clinical observations being inferred or provided for
        /// that person - e.g., family medical history (the mother, siblings); relation of transfusion
        /// donor to patient. In many respects, this class parallels SUBJECT (the expected use for the
        /// latter is to represent the patient as the subject of the act).
        /// </summary>
        [XmlElement("subject")]
        public CDA_SubjectPerson? Subject { get; set; }
    }
}
