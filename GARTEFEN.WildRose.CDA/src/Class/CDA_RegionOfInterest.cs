using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA RegionOfInterest Class
/// </summary>
public class CDA_RegionOfInterest : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element classCode
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; } = "ROIOVL";

    /// <summary>
    /// HL7 v3 XML element moodCode
    /// </summary>
    [XmlAttribute("moodCode")]
    public string? MoodCode { get; set; } = "EVN";

    /// <summary>
    /// The content of the MoodCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_ActMood MoodCodeEnum
    {
        // MoodCode starts as "EVN" so it is serialized by default; a null or unknown value reads
        // as Event.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(MoodCode, ValueSet.CDA_ActMood.Event); }
        // Overwrites the "EVN" initial value with the chosen mood's XML text.
        set { MoodCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element ID
    /// </summary>
    [XmlAttribute("ID")]
    public string? ID { get; set; }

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
    /// HL7 v3 XML element id
    /// </summary>
    [XmlElement("id")]
    public List<CDA_II> Id { get; set; } = new List<CDA_II>();

    /// <summary>
    /// HL7 v3 XML element code
    /// </summary>
    [XmlElement("code")]
    public CDA_CS Code { get; set; } = new CDA_CS();

    /// <summary>
    /// HL7 v3 XML element value
    /// </summary>
    [XmlElement("value")]
    public List<CDA_INT> Value { get; set; } = new List<CDA_INT>();

    /// <summary>
    /// HL7 v3 XML element subject
    /// </summary>
    [XmlElement("subject")]
    public CDA_Subject? Subject { get; set; }

    /// <summary>
    /// HL7 v3 XML element specimen
    /// </summary>
    [XmlElement("specimen")]
    public List<CDA_Specimen>? Specimen { get; set; }

    /// <summary>
    /// HL7 v3 XML element performer
    /// </summary>
    [XmlElement("performer")]
    public List<CDA_Performer2>? Performer { get; set; }

    /// <summary>
    /// HL7 v3 XML element author
    /// </summary>
    [XmlElement("author")]
    public List<CDA_Author>? Author { get; set; }

    /// <summary>
    /// HL7 v3 XML element informant
    /// </summary>
    [XmlElement("informant")]
    public List<CDA_Informant>? Informant { get; set; }

    /// <summary>
    /// HL7 v3 XML element participant
    /// </summary>
    [XmlElement("participant")]
    public List<CDA_Participant2>? Participant { get; set; }

    /// <summary>
    /// HL7 v3 XML element entryRelationship
    /// </summary>
    [XmlElement("entryRelationship")]
    public List<CDA_EntryRelationship>? EntryRelationship { get; set; }

    /// <summary>
    /// HL7 v3 XML element reference
    /// </summary>
    [XmlElement("reference")]
    public List<CDA_Reference>? Reference { get; set; }

    /// <summary>
    /// HL7 v3 XML element precondition
    /// </summary>
    [XmlElement("precondition")]
    public List<CDA_Precondition>? Precondition { get; set; }

}
