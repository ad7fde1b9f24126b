/*
 * Holds an intended recipient role for XmlSerializer, with identifiers, addresses, telecoms and
 * optional person and organization children.
 */
using GARTEFEN.WildRose.CDA.DataType;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_IntendedRecipient : CDA_Base
    {
        /// <summary>
        /// There is no enum view here, so callers set the raw string, and its empty default is
        /// written as classCode="".
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// Uses the urn:hl7-org:sdtc namespace.
        /// </summary>
        [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
        public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

        [XmlElement("addr")]
        public List<CDA_AD>? Addr { get; set; }

        [XmlElement("telecom")]
        public List<CDA_TEL>? Telecom { get; set; }

        [XmlElement("informationRecipient")]
        public CDA_Person? InformationRecipient { get; set; }

        [XmlElement("receivedOrganization")]
        public CDA_Organization? ReceivedOrganization { get; set; }
    }
}
