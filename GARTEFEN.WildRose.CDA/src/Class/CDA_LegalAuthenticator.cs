/*
 * Holds a legal authenticator participation for XmlSerializer. Its three attributes, nullFlavor,
 * typeCode and contextControlCode, are stored as strings that are the only form written. Each has
 * an XmlIgnore enum view that parses on read and overwrites on write. Time, signatureCode and
 * assignedEntity are created eagerly, so they appear in output unless set to null.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_LegalAuthenticator : CDA_Base
    {
        [XmlAttribute("nullFlavor")]
        public string? NullFlavor { get; set; }

        [XmlIgnore]
        public CDA_NullFlavor? NullFlavorEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
            set => NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null;
        }

        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        /// <summary>
        /// Returns a value even when TypeCode is null, with LegalAuthenticator passed to the
        /// parser.
        /// </summary>
        [XmlIgnore]
        public CDA_ParticipationType TypeCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, CDA_ParticipationType.LegalAuthenticator);
            set => TypeCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlAttribute("contextControlCode")]
        public string? ContextControlCode { get; set; }

        /// <summary>
        /// Overridable is passed to the parser in the same way.
        /// </summary>
        [XmlIgnore]
        public CDA_ContextControl ContextControlCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ContextControlCode, CDA_ContextControl.Overridable);
            set => ContextControlCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("time")]
        public CDA_TS Time { get; set; } = new();

        [XmlElement("signatureCode")]
        public CDA_CS SignatureCode { get; set; } = new();

        /// <summary>
        /// Written in the urn:hl7-org:sdtc namespace and left out when null.
        /// </summary>
        [XmlElement("signatureText", Namespace = "urn:hl7-org:sdtc")]
        public CDA_ED? SdtcSignatureText { get; set; }

        [XmlElement("assignedEntity")]
        public CDA_AssignedEntity AssignedEntity { get; set; } = new();
    }
}
