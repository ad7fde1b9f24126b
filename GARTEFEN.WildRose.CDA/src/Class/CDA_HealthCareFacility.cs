/*
 * Holds a health care facility role for XmlSerializer. The classCode starts as an empty string, so
 * it is written as an empty attribute until set. ClassCodeEnum parses it with
 * ServiceDeliveryLocation handed to the parser and rewrites it when assigned.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_HealthCareFacility: CDA_Base
    {
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        [XmlIgnore]
        public CDA_RoleClassServiceDeliveryLocation ClassCodeEnum
        {
            get => CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, CDA_RoleClassServiceDeliveryLocation.ServiceDeliveryLocation);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }


        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// Serialized in the urn:hl7-org:sdtc namespace, and each list item becomes its own
        /// identifiedBy element.
        /// </summary>
        [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
        public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

        [XmlElement("code")]
        public CDA_CE? Code { get; set; }

        /// <summary>
        /// Optional; a null place writes no location element.
        /// </summary>
        [XmlElement("location")]
        public CDA_Place? Location { get; set; }

        [XmlElement("serviceProviderOrganization")]
        public CDA_Organization? ServiceProviderOrganization { get; set; }
    }
}
