using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Place Class
/// </summary>
public class CDA_Place : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element classCode
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// The content of the ClassCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_EntityClassPlace ClassCodeEnum
    {
        // A missing or unknown classCode reads as Place; reading never writes the attribute.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, ValueSet.CDA_EntityClassPlace.Place); }
        set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element determinerCode
    /// </summary>
    [XmlAttribute("determinerCode")]
    public string? DeterminerCode { get; set; }

    /// <summary>
    /// The content of the DeterminerCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_EntityDeterminer DeterminerCodeEnum
    {
        // Absent determinerCode reads as Instance while the XML still omits it.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(DeterminerCode, ValueSet.CDA_EntityDeterminer.Instance); }
        set { DeterminerCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element templateId
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// HL7 v3 XML element name
    /// </summary>
    [XmlElement("name")]
    public CDA_EN? Name { get; set; }

    /// <summary>
    /// HL7 v3 XML element addr
    /// </summary>
    [XmlElement("addr")]
    public CDA_AD? Addr { get; set; }

}
