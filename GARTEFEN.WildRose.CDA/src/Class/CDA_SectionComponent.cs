using System;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Wrapper linking a parent section to one nested section.
    /// </summary>
    public class CDA_SectionComponent : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Default = "COMP"
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        [XmlIgnore]
        public string TypeCodeValue
        {
            // Only reports the default; a null TypeCode stays null and the attribute is still
            // omitted on write.
            get { return TypeCode ?? "COMP"; }
        }

        /// <summary>
        /// Optional, Fixed value: "true" (false is not allowed). if this attribute is missing, then the value depends on the typeCode (Default: true)
        /// </summary>
        [XmlAttribute("contextConductionInd")]
        public string? ContextConductionInd { get; set; }

        [XmlIgnore]
        public bool ContextConductionIndBool
        {
            // A missing attribute reads as true; what counts as false for other text depends on
            // TextToBool.
            get { return CDAUtil_Convert.TextToBool(ContextConductionInd, true); }
            // Setting false writes "false" even though the description above does not allow it.
            set { ContextConductionInd = value ? "true" : "false"; }
        }

        /// <summary>
        /// Created by default so a component always holds a section, even one that is empty.
        /// </summary>
        [XmlElement("section")]
        public CDA_Section Section { get; set; } = new CDA_Section();
    }
}
