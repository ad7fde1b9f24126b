using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Performer2 Class
/// </summary>
public class CDA_Performer2 : CDA_Base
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
        // Parsed from the string on each read; an unknown code reads as null, not an exception.
        get { return CDAUtil_Enum.TryParseXmlEnumNullable<ValueSet.CDA_NullFlavor>(NullFlavor); }
        // Assigning null removes the nullFlavor attribute from the serialized element.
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
    public ValueSet.CDA_ParticipationPhysicalPerformer TypeCodeEnum
    {
        // Unlike Performer1, this view is non-nullable: a missing or unrecognized typeCode reads
        // as Performer, while the stored string stays null and nothing is written.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(TypeCode, ValueSet.CDA_ParticipationPhysicalPerformer.Performer); }
        // Any assignment writes an explicit typeCode, even when the value equals the default
        // Performer.
        set { TypeCode = CDAUtil_Enum.ToXmlEnum(value); }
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
    [XmlElement("functionCode", Namespace = "urn:hl7-org:sdtc")]
    public CDA_CE? SdtcFunctionCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element time
    /// </summary>
    [XmlElement("time")]
    public CDA_IVL_TS? Time { get; set; }

    /// <summary>
    /// HL7 v3 XML element modeCode
    /// </summary>
    [XmlElement("modeCode")]
    public CDA_CE? ModeCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element assignedEntity
    /// </summary>
    [XmlElement("assignedEntity")]
    public CDA_AssignedEntity AssignedEntity { get; set; } = new CDA_AssignedEntity();

}
