/*
 * Maps an authorization participation to XML for XmlSerializer, with a nullable enum view over
 * NullFlavor and a plain enum view over TypeCode; both strings are what gets written.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Authorization : CDA_Base
{
    [XmlAttribute("nullFlavor")]
    public string NullFlavor { get; set; }
    
    [XmlIgnore]
    public CDA_NullFlavor? NullFlavorEnum
    {
        get => NullFlavor.TryParseXmlEnumNullable<CDA_NullFlavor>();
        set => NullFlavor = value?.ToXmlEnum();
    }
    
    [XmlAttribute("typeCode")]
    public string TypeCode { get; set; }
    
    [XmlIgnore]
    public CDA_ParticipationType TypeCodeEnum
    {
        // Parses TypeCode with Authorization passed as the second argument.
        get => TypeCode.TryParseXmlEnumEx(CDA_ParticipationType.Authorization);
        set => TypeCode = value.ToXmlEnum();
    }

    [XmlElement("realmCode")]
    public List<CDA_CS> RealmCode { get; set; }

    [XmlElement("typeId")]
    public CDA_II TypeId { get; set; }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    /// <summary>
    /// Starts as a new CDA_Consent, so every authorization is written with a consent element that
    /// carries its own default status code.
    /// </summary>
    [XmlElement("consent")]
    public CDA_Consent Consent { get; set; } = new CDA_Consent();
};
