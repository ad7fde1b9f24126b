using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Precondition Class
/// </summary>
public class CDA_Precondition : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element nullFlavor
    /// </summary>
    [XmlAttribute("nullFlavor")]
    public string? NullFlavor { get; set; }

    /// <summary>
    /// The content of the NullFlavor attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_NullFlavor? NullFlavorEnum
    {
        // Unknown or missing nullFlavor reads as null instead of failing.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_NullFlavor>(NullFlavor); }
        // Null removes the attribute; any other value is written as its XML enum text.
        set { NullFlavor = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }
    }

    /// <summary>
    /// HL7 v3 XML element typeCode
    /// </summary>
    [XmlAttribute("typeCode")]
    public string? TypeCode { get; set; }

    /// <summary>
    /// The content of the TypeCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_ActRelationshipType? TypeCodeEnum
    {
        // The relationship type has no default, so an absent typeCode reads back as null.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_ActRelationshipType>(TypeCode); }
        // Clearing the enum clears the string, and the attribute then disappears from the output.
        set { TypeCode = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }
    }

    /// <summary>
    /// HL7 v3 XML element realmCode
    /// </summary>
    [XmlElement("realmCode")]
    public List<CDA_CS>? RealmCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element typeId
    /// </summary>
    [XmlElement("typeId")]
    public CDA_II? TypeId { get; set; }

    /// <summary>
    /// HL7 v3 XML element templateId
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// HL7 v3 XML element criterion
    /// </summary>
    [XmlElement("criterion")]
    public CDA_Criterion? Criterion { get; set; }

}
