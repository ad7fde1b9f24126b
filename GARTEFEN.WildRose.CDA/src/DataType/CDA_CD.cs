using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    /// <summary>
    /// A concept descriptor is a CEM value of an observation, observation qualifier, or a value of another property (other than an ENUM). 
    /// </summary>
    public class CDA_CD : CDA_ANY
    {
        public CDA_CD() { }
        /// <summary>
        /// Both parameters are optional, yet `new CDA_CD()` binds to the parameterless constructor
        /// because C# prefers the overload that needs no defaults. Either path leaves the other
        /// fields null.
        /// </summary>
        public CDA_CD(string? code = null, string? codeSystem = null)
        {
            Code = code;
            CodeSystem = codeSystem;
        }

        [XmlAttribute("code")]
        public string? Code { get; set; } = null;
        [XmlAttribute("codeSystem")]
        public string? CodeSystem { get; set; } = null;
        [XmlAttribute("codeSystemName")]
        public string? CodeSystemName { get; set; } = null;
        [XmlAttribute("codeSystemVersion")]
        public string? CodeSystemVersion { get; set; } = null;
        [XmlAttribute("displayName")]
        public string? DisplayName { get; set; } = null;

        /// <summary>
        /// Specifies a value set of codes from which the attribute's value shall be selected. Used primarily when the codeSystem has more codes than that of the value set.
        /// </summary>
        [XmlAttribute("valueSet", Namespace = "urn:hl7-org:sdtc")]
        public string? SdtcValueSet { get; set; } = null;
        /// <summary>
        /// Specifies the version of the value set of codes from which the attribute's value shall be selected.
        /// </summary>
        [XmlAttribute("valueSetVersion", Namespace = "urn:hl7-org:sdtc")]
        public string? SdtcValueSetVersion { get; set; } = null;

        /// <summary>
        /// These are null by default, so originalText, qualifier and translation elements are
        /// omitted until set.
        /// </summary>
        [XmlElement("originalText")]
        public CDA_ED? OriginalText { get; set; } = null;
        [XmlElement("qualifier")]
        public List<CDA_CR>? Qualifier { get; set; } = null;
        /// <summary>
        /// Each translation is itself a CDA_CD and may carry further translations.
        /// </summary>
        [XmlElement("translation")]
        public List<CDA_CD>? Translation { get; set; } = null;
    }
}
