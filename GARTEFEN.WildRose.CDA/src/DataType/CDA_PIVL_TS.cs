/*
 * A periodic time interval serialized as PIVL_TS, made of a phase interval and a period quantity,
 * with an alignment code kept as plain text. The institutionSpecified attribute is held as a
 * nullable bool and exposed to the serializer as text.
 */
using GARTEFEN.WildRose.CDA.Utility;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
    [XmlType(TypeName = "PIVL_TS")]
    public class CDA_PIVL_TS : CDA_SXCM_TS
    {
        public CDA_PIVL_TS() { }
        public CDA_PIVL_TS(DateTime? date = null, bool withUtc = false)
        : base(date, withUtc) { }
        /// <summary>
        /// Element <xref href="phase"/>
        /// </summary>
        [XmlElement("phase")]
        public CDA_IVL_TS Phase { get; set; }
        /// <summary>
        /// Element <xref href="period"/>
        /// </summary>
        [XmlElement("period")]
        public CDA_PQ Period { get; set; }
        /// <summary>
        /// Attribute <xref href="alignment"/>
        /// </summary>
        [XmlAttribute("alignment")]
        public string Alignment { get; set; }
        /// <summary>
        /// Attribute <xref href="institutionSpecified"/>
        /// </summary>
        [XmlAttribute("institutionSpecified")]
        public string InstitutionSpecified
        {
            // Null yields no attribute, and false and true become lowercase text, matching the XML
            // boolean form.
            get
            {
                if (InstitutionSpecifiedBool is null)
                    return null;
                if (InstitutionSpecifiedBool.Value == false)
                    return "false";
                return "true";
            }
            // Incoming text goes through CDAUtil_Convert.TextToBoolNullable, so this string is
            // rebuilt from the bool on every read.
            set => InstitutionSpecifiedBool = CDAUtil_Convert.TextToBoolNullable(value);
        }
        [XmlIgnore]
        public bool? InstitutionSpecifiedBool { get; set; }
    }
}
