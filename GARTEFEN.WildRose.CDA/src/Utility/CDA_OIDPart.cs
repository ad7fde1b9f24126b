using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.Class;

namespace GARTEFEN.WildRose.CDA.Utility
{
    /// <summary>
    /// Short codes for OID parts, written through their XmlEnum names instead of the member names.
    /// </summary>
    public enum CDA_OIDPart
    {
        /// <summary>
        /// OID_Default is member zero, so an unset CDA_OIDPart field holds this value.
        /// </summary>
        [XmlEnum("DEF")]
        OID_Default,

        [XmlEnum("DOC")]
        OID_Document,

        [XmlEnum("PAT")]
        OID_Patient,

        /// <summary>
        /// Person/Doctor, also used as Consent Supplier
        /// </summary>
        [XmlEnum("DR")]
        OID_Doctor,

        /// <summary>
        /// Procedures, also used as Consent
        /// </summary>
        [XmlEnum("PROC")]
        OID_Procedure,

        [XmlEnum("DEV")]
        OID_Device,

        /// <summary>
        /// Organization, nor Doctor
        /// </summary>
        [XmlEnum("ORG")]
        OID_Organization,

        /// <summary>
        /// The XML name has mixed case, so text must match "AUTh" exactly when parsed.
        /// </summary>
        [XmlEnum("AUTh")]
        OID_Author
    }
}
