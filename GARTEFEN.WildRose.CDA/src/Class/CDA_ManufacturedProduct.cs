/*
 * Holds a manufactured product role for XmlSerializer. Its product is given as a labeled drug, a
 * material, or both, plus an optional manufacturer organization.
 */
using GARTEFEN.WildRose.CDA.DataType;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    public class CDA_ManufacturedProduct: CDA_Base
    {
        /// <summary>
        /// This default is written on every new instance. There is no enum view, so replace it as a
        /// raw string.
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = "MANU";

        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
        public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

        [XmlElement("manufacturedLabeledDrug")]
        public CDA_LabeledDrug? ManufacturedLabeledDrug { get; set; }

        [XmlElement("manufacturedMaterial")]
        public CDA_Material? ManufacturedMaterial { get; set; }

        [XmlElement("manufacturerOrganization")]
        public CDA_Organization? ManufacturerOrganization { get; set; }

    }
}
