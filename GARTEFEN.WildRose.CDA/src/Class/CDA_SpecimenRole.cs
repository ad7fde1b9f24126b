using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// SPECIMEN ROLE. A role played by a living subject or a material entity that is collected and
    /// e.g. sent to a laboratory for examination. For example: blood sample, smear-prep or a scalpel.
    /// </summary>
    public class CDA_SpecimenRole : CDA_Base
    {
        /// <summary>
        /// Fixed value: "SPEC"
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        /// <summary>
        /// Typed access; the getter falls back to Specimen when ClassCode is null or unknown.
        /// </summary>
        [XmlIgnore]
        public CDA_RoleClassSpecimen ClassCodeEnum
        {
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassSpecimen>(ClassCode, CDA_RoleClassSpecimen.Specimen); }
            // Setting the enum replaces whatever raw text was read from the document.
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Null by default, so no templateId elements are written until a list is assigned.
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// An identifier, serial number or barcode, assigned to the sample by the responsible person. (SDTC IdentifiedBy)
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// An additional identifier, serial number or barcode, assigned to the sample by queue managers or
        /// management systems. In practice, this IdentifiedBy element is not legacy anymore and can be used in stan-
        /// dardization issues. (SpecimenRole.id)
        /// </summary>
        [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
        public List<CDA_IdentifiedBy>? SdtcIdentifiedBy { get; set; }

        /// <summary>
        /// SPECIMEN PLAYING ENTITY. The physical entity that is collected as a specimen.
        /// </summary>
        [XmlElement("specimenPlayingEntity")]
        public CDA_PlayingEntity? SpecimenPlayingEntity { get; set; }
    }
}
