using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Performer1 Class
/// </summary>
public class CDA_Performer1 : CDA_Base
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
        // The string property is the serialized value; this getter parses it on every read, so an
        // unrecognized or absent attribute yields null rather than throwing.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_NullFlavor>(NullFlavor); }
        // Setting null clears the string, which XmlSerializer then omits from the output instead
        // of writing an empty attribute.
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
    public ValueSet.CDA_x_ServiceEventPerformer? TypeCodeEnum
    {
        // The enum has no default here, so a missing typeCode reads back as null and stays absent
        // on write.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_x_ServiceEventPerformer>(TypeCode); }
        // Round-trip goes through the string property; this enum view is XmlIgnore and holds no
        // state of its own.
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
    /// HL7 v3 XML element functionCode
    /// </summary>
    [XmlElement("functionCode")]
    public CDA_CE? FunctionCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element time
    /// </summary>
    [XmlElement("time")]
    public CDA_IVL_TS? Time { get; set; }

    /// <summary>
    /// HL7 v3 XML element assignedEntity
    /// </summary>
    [XmlElement("assignedEntity")]
    public CDA_AssignedEntity AssignedEntity { get; set; } = new CDA_AssignedEntity();

}
