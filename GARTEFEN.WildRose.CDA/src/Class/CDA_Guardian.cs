/*
 * Holds a guardian role for XmlSerializer. The classCode string is what gets written, and
 * ClassCodeEnum parses it on read and replaces it on write. The identifier, address and telecom
 * lists each become repeated sibling elements, and a null list writes none.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_Guardian : CDA_Base
    {
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        [XmlIgnore]
        public CDA_RoleClassAgent ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_RoleClassAgent.Guardian);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }


        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// Written in the urn:hl7-org:sdtc namespace rather than the element's default one.
        /// </summary>
        [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
        public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        [XmlElement("addr")]
        public List<CDA_AD>? Addr { get; set; }

        [XmlElement("telecom")]
        public List<CDA_TEL>? Telecom { get; set; }

        /// <summary>
        /// Both guardian elements are nullable and independent, and each one that is non-null is
        /// serialized.
        /// </summary>
        [XmlElement("guardianPerson")]
        public CDA_Person? GuardianPerson { get; set; }

        [XmlElement("guardianOrganization")]
        public CDA_Organization? GuardianOrganization { get; set; }
    }
}
