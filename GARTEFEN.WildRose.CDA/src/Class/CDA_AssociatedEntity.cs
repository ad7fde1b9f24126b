/*
 * Maps an associated-entity role to XML for XmlSerializer, with ClassCodeEnum as a nullable typed
 * view over the ClassCode string that gets written. Reference properties that are not set stay
 * null and so produce no element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_AssociatedEntity : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; } = string.Empty;
    
    [XmlIgnore]
    public CDA_RoleClassAssociative? ClassCodeEnum
    {
        get => ClassCode.TryParseXmlEnumNullable<CDA_RoleClassAssociative>();
        // Clearing the enum stores an empty string, not null, which matches the default above.
        set => ClassCode = value?.ToXmlEnum() ?? string.Empty;
    }
    
    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("id")]
    public List<CDA_II> Id { get; set; }

    [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_IdentifiedBy> SdtcIdentifiedBy { get; set; }

    [XmlElement("code")]
    public CDA_CE Code { get; set; }

    [XmlElement("addr")]
    public List<CDA_AD> Addr { get; set; }

    [XmlElement("telecom")]
    public List<CDA_TEL> Telecom { get; set; }

    [XmlElement("associatedPerson")]
    public CDA_Person AssociatedPerson { get; set; }

    [XmlElement("scopingOrganization")]
    public CDA_Organization ScopingOrganization { get; set; }
};
