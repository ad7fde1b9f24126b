using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA PlayingEntity Class
/// </summary>
public class CDA_PlayingEntity : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element classCode
    /// </summary>
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; } = string.Empty;

    /// <summary>
    /// The content of the ClassCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_EntityClassRoot ClassCodeEnum
    {
        // ClassCode starts as an empty string, not null, so the attribute is written empty until
        // set; reading that empty value yields Entity.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, ValueSet.CDA_EntityClassRoot.Entity); }
        // Setting the enum is the way to replace the empty initial classCode with a real code.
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
        // Absent determinerCode reads as Instance without being serialized.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(DeterminerCode, ValueSet.CDA_EntityDeterminer.Instance); }
        set { DeterminerCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element templateId
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// HL7 v3 XML element code
    /// </summary>
    [XmlElement("code")]
    public CDA_CE? Code { get; set; }

    /// <summary>
    /// HL7 v3 XML element quantity
    /// </summary>
    [XmlElement("quantity")]
    public List<CDA_PQ>? Quantity { get; set; }

    /// <summary>
    /// HL7 v3 XML element name
    /// </summary>
    [XmlElement("name")]
    public List<CDA_PN>? Name { get; set; }

    /// <summary>
    /// HL7 v3 XML element sdtcBirthTime
    /// </summary>
    [XmlElement("birthTime", Namespace = "urn:hl7-org:sdtc")]
    public CDA_TS? SdtcBirthTime { get; set; }

    /// <summary>
    /// HL7 v3 XML element desc
    /// </summary>
    [XmlElement("desc")]
    public CDA_ED? Desc { get; set; }

}
