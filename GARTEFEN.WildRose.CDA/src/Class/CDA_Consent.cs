/*
 * Maps a consent act to XML for XmlSerializer. ClassCodeEnum and MoodCodeEnum are ignored views
 * over the ClassCode and MoodCode strings that get written, parsed with Consent and Event as their
 * second arguments.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Consent : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; }
    
    [XmlIgnore]
    public CDA_ActClass ClassCodeEnum
    {
        get => ClassCode.TryParseXmlEnumEx(CDA_ActClass.Consent);
        set => ClassCode = value.ToXmlEnum();
    }
    
    [XmlAttribute("moodCode")]
    public string MoodCode { get; set; }

    [XmlIgnore]
    public CDA_ActMood MoodCodeEnum
    {
        get => MoodCode.TryParseXmlEnumEx(CDA_ActMood.Event);
        set => MoodCode = value.ToXmlEnum();
    }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("id")]
    public List<CDA_II> Id { get; set; }

    [XmlElement("code")]
    public CDA_CE Code { get; set; }

    /// <summary>
    /// Starts with the code completed, so a consent is written with that status unless the caller
    /// replaces it.
    /// </summary>
    [XmlElement("statusCode")]
    public CDA_CS StatusCode { get; set; } = new CDA_CS() { Code = "completed" };
}
