using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA RecordTarget Class
/// </summary>
public class CDA_RecordTarget : CDA_Base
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
        // Unknown or absent nullFlavor reads as null.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_NullFlavor>(NullFlavor); }
        // Assigning null drops the attribute rather than writing an empty one.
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
    public ValueSet.CDA_ParticipationType TypeCodeEnum
    {
        // Non-nullable view: absent typeCode reads as RecordTarget, though the string stays null
        // and is not serialized.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, ValueSet.CDA_ParticipationType.RecordTarget); }
        // Every assignment writes an explicit typeCode, including the default RecordTarget.
        set { TypeCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element contextControlCode
    /// </summary>
    [XmlAttribute("contextControlCode")]
    public string? ContextControlCode { get; set; }

    /// <summary>
    /// The content of the ContextControlCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_ContextControl? ContextControlCodeEnum
    {
        // Context control has no default, so an absent attribute reads as null.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_ContextControl>(ContextControlCode); }
        // Null clears the attribute; other values are written as XML enum text.
        set { ContextControlCode = value.HasValue ? CDAUtil_Enum.ToXmlEnum(value.Value) : null; }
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
    /// HL7 v3 XML element patientRole
    /// </summary>
    [XmlElement("patientRole")]
    public CDA_PatientRole PatientRole { get; set; } = new CDA_PatientRole();

}
