using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// SUBJECT.  A person, organization, device, or living subject included in the description of the
    /// subject (such as an animal or microorganism). This is an effective standardization issue, an abstraction to standardize
    /// accessing of demographic information between the RIM classes, documents, messages and other services.
    /// </summary>
    public class CDA_SubjectPerson : CDA_Base
    {
        /// <summary>
        /// Fixed value: "PERS" (person), for CDA-R there are also other codes.
        /// </summary>
        [XmlAttribute("classCode")]
        public string? ClassCode { get; set; }

        /// <summary>
        /// Person is the fallback for missing or unknown codes, matching the documented fixed
        /// value.
        /// </summary>
        [XmlIgnore]
        public CDA_EntityClassLivingSubject ClassCodeEnum
        {
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityClassLivingSubject>(ClassCode, CDA_EntityClassLivingSubject.Person); }
            set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Fixed value: "INSTANCE" (instance), for CDA-R there are also other codes.
        /// </summary>
        [XmlAttribute("determinerCode")]
        public string? DeterminerCode { get; set; }

        [XmlIgnore]
        public CDA_EntityDeterminer DeterminerCodeEnum
        {
            // Instance is returned when DeterminerCode is absent; the raw attribute is still
            // omitted.
            get { return CDAUtil_Enum.TryParseXmlEnumEx<CDA_EntityDeterminer>(DeterminerCode, CDA_EntityDeterminer.Instance); }
            set { DeterminerCode = CDAUtil_Enum.ToXmlEnum(value); }
        }

        /// <summary>
        /// Always present as an empty list, so serialization never sees null here.
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II> TemplateIds { get; set; } = new List<CDA_II>();

        /// <summary>
        /// In addition to the unstructured "name", e.g. required for persons, some
        /// use cases might require structured name information.
        /// </summary>
        [XmlElement("name")]
        public List<CDA_PN>? Names { get; set; }

        /// <summary>
        /// Lives in the sdtc namespace, not the main document namespace.
        /// </summary>
        [XmlElement("desc", Namespace = "urn:hl7-org:sdtc")]
        public CDA_ED? SdtcDesc { get; set; }

        [XmlElement("administrativeGenderCode")]
        public CDA_CE? AdministrativeGenderCode { get; set; }

        [XmlElement("birthTime")]
        public CDA_TS? BirthTime { get; set; }

        /// <summary>
        /// Serialized form of SdtcDeceasedIndBool; text that TextToBoolNullable cannot parse
        /// becomes null and the element disappears on write.
        /// </summary>
        [XmlElement("deceasedInd", Namespace = "urn:hl7-org:sdtc")]
        public string? SdtcDeceasedInd
        {
            // Normalizes to lowercase "true" or "false", so a value like "1" would not round-trip
            // literally.
            get { return SdtcDeceasedIndBool.HasValue ? (SdtcDeceasedIndBool.Value ? "true" : "false") : null; }
            set { SdtcDeceasedIndBool = CDAUtil_Convert.TextToBoolNullable(value); }
        }

        /// <summary>
        /// Single source of truth for the deceased flag; the string property only converts it.
        /// </summary>
        [XmlIgnore]
        public bool? SdtcDeceasedIndBool { get; set; }

        [XmlElement("deceasedTime", Namespace = "urn:hl7-org:sdtc")]
        public CDA_TS? SdtcDeceasedTime { get; set; }
    }
}
