/*
 * Maps an authenticator participation to XML for XmlSerializer. The NullFlavor and TypeCode
 * strings are what gets written, each with an ignored enum view. The signature code, time and
 * assigned entity start as empty instances, so they are written even before they are filled.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Authenticator : CDA_Base
{
    [XmlAttribute("nullFlavor")]
    public string NullFlavor { get; set; }
    
    [XmlIgnore]
    public CDA_NullFlavor? NullFlavorEnum
    {
        get => NullFlavor.TryParseXmlEnumNullable<CDA_NullFlavor>();
        // Setting null stores null, so the nullFlavor attribute is left out of the output.
        set => NullFlavor = value?.ToXmlEnum();
    }
    
    [XmlAttribute("typeCode")]
    public string TypeCode { get; set; }
    
    [XmlIgnore]
    public CDA_ParticipationType TypeCodeEnum
    {
        // Parses TypeCode with Authenticator passed as the second argument.
        get => TypeCode.TryParseXmlEnumEx(CDA_ParticipationType.Authenticator);
        set => TypeCode = value.ToXmlEnum();
    }

    [XmlElement("realmCode")]
    public List<CDA_CS> RealmCode { get; set; }

    [XmlElement("typeId")]
    public CDA_II TypeId { get; set; }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("signatureCode")]
    public CDA_CS SignatureCode { get; set; } = new CDA_CS();
    
    [XmlElement("signatureText", Namespace = "urn:hl7-org:sdtc")]
    public CDA_ED SdtcSignatureText { get; set; }

    [XmlElement("time")]
    public CDA_TS Time { get; set; } = new CDA_TS();

    [XmlElement("assignedEntity")]
    public CDA_AssignedEntity AssignedEntity { get; set; } = new CDA_AssignedEntity();
};
