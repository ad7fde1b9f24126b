using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Procedure Class
/// </summary>
public class CDA_Procedure : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element classCode
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; } = "PROC";

    /// <summary>
    /// The content of the ClassCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_ActClassProcedure ClassCodeEnum
    {
        // ClassCode is initialised to "PROC" so new instances serialize it; if it is cleared to
        // null or holds an unknown code, reading falls back to Procedure.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, ValueSet.CDA_ActClassProcedure.Procedure); }
        // Writes the XML enum text, overwriting the "PROC" initial value.
        set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element moodCode
    /// </summary>
    [XmlAttribute("moodCode")]
    public string MoodCode { get; set; } = string.Empty;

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
    public List<CDA_II>? Id { get; set; }

    /// <summary>
    /// HL7 v3 XML element code
    /// </summary>
    [XmlElement("code")]
    public CDA_CD? Code { get; set; }

    /// <summary>
    /// HL7 v3 XML element negationInd
    /// </summary>
    [XmlAttribute("negationInd")]
    public string? NegationInd { get => NegationIndBool.HasValue ? (NegationIndBool.Value ? "true" : "false") : null; set => NegationIndBool = CDAUtil_Convert.TextToBoolNullable(value); }

    /// <summary>
    /// negationInd attribute (bool value)
    /// </summary>
    [XmlIgnore]
    public bool? NegationIndBool { get; set; }

    /// <summary>
    /// HL7 v3 XML element text
    /// </summary>
    [XmlElement("text")]
    public CDA_ED? Text { get; set; }

    /// <summary>
    /// HL7 v3 XML element statusCode
    /// </summary>
    [XmlElement("statusCode")]
    public CDA_CS? StatusCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element effectiveTime
    /// </summary>
    [XmlElement("effectiveTime")]
    public CDA_IVL_TS? EffectiveTime { get; set; }

    /// <summary>
    /// HL7 v3 XML element priorityCode
    /// </summary>
    [XmlElement("priorityCode")]
    public CDA_CE? PriorityCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element languageCode
    /// </summary>
    [XmlElement("languageCode")]
    public CDA_CS? LanguageCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element methodCode
    /// </summary>
    [XmlElement("methodCode")]
    public List<CDA_CE>? MethodCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element approachSiteCode
    /// </summary>
    [XmlElement("approachSiteCode")]
    public List<CDA_CD>? ApproachSiteCode { get; set; }

    /// <summary>
    /// HL7 v3 XML element targetSiteCode
    /// </summary>
    [XmlElement("targetSiteCode")]
    public List<CDA_CD>? TargetSiteCode { get; set; }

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
