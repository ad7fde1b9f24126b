using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA RelatedDocument Class
/// </summary>
public class CDA_RelatedDocument : CDA_Base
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
        // Unknown or missing nullFlavor reads as null.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_NullFlavor>(NullFlavor); }
        // Null removes the attribute from the serialized element.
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
    public ValueSet.CDA_x_ActRelationshipDocument? TypeCodeEnum
    {
        // No default relationship type: an absent typeCode reads back as null.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_x_ActRelationshipDocument>(TypeCode); }
        // Clearing the enum clears the typeCode string so it is omitted on write.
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
    /// HL7 v3 XML element parentDocument
    /// </summary>
    [XmlElement("parentDocument")]
    public CDA_ParentDocument ParentDocument { get; set; } = new CDA_ParentDocument();

}
