/*
 * Maps a whole clinical document to XML and reads and writes it as a file. The class is the XML
 * root in the urn:hl7-org:v3 namespace, and each of its objects or lists is serialized as child
 * elements. Required sections start as new instances, so a freshly built document already writes
 * them, while optional ones stay null and are omitted. ToFile and FromFile wrap XmlSerializer and
 * report success, or the caught exception, through WC_Result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// None of the elements in this class names a namespace of its own, so all of them are written in
/// this default namespace.
/// </summary>
[XmlRoot("ClinicalDocument", Namespace = "urn:hl7-org:v3")]
public class CDA_ClinicalDocument : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; }

    [XmlIgnore]
    public CDA_ActClass ClassCodeEnum
    {
        get => ClassCode.TryParseXmlEnumEx(CDA_ActClass.DocumentClinical);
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

    [XmlElement("realmCode")]
    public List<CDA_CS> RealmCode { get; set; }

    /// <summary>
    /// Defaults to a fixed root and extension pair, so every document carries it unless the caller
    /// replaces it.
    /// </summary>
    [XmlElement("typeId")]
    public CDA_II TypeId { get; set; } = new CDA_II("2.16.840.1.113883.1.3", "POCD_HD000040");

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("id")]
    public CDA_II Id { get; set; } = new CDA_II();

    [XmlElement("code")]
    public CDA_CE Code { get; set; } = new CDA_CE();

    [XmlElement("title")]
    public CDA_ST Title { get; set; } = new CDA_ST();

    [XmlElement("effectiveTime")]
    public CDA_TS EffectiveTime { get; set; } = new CDA_TS();

    [XmlElement("confidentialityCode")]
    public CDA_CE ConfidentialityCode { get; set; } = new CDA_CE();

    [XmlElement("languageCode")]
    public CDA_CS LanguageCode { get; set; } = new CDA_CS();

    [XmlElement("setId")]
    public CDA_II SetId { get; set; }

    [XmlElement("versionNumber")]
    public CDA_INT VersionNumber { get; set; }

    /// <summary>
    /// RecordTarget and Author start as empty lists. An empty list writes no elements, so callers
    /// must add entries before these elements appear.
    /// </summary>
    [XmlElement("recordTarget")]
    public List<CDA_RecordTarget> RecordTarget { get; set; } = new List<CDA_RecordTarget>();

    [XmlElement("author")]
    public List<CDA_Author> Author { get; set; } = new List<CDA_Author>();

    [XmlElement("custodian")]
    public CDA_Custodian Custodian { get; set; } = new CDA_Custodian();

    [XmlElement("informant")]
    public List<CDA_Informant> Informant { get; set; }

    [XmlElement("informationRecipient")]
    public List<CDA_InformationRecipient> InformationRecipient { get; set; }

    [XmlElement("legalAuthenticator")]
    public CDA_LegalAuthenticator LegalAuthenticator { get; set; }

    [XmlElement("authenticator")]
    public List<CDA_Authenticator> Authenticator { get; set; }

    [XmlElement("participant")]
    public List<CDA_Participant1> Participant { get; set; }

    [XmlElement("inFulfillmentOf")]
    public List<CDA_InFulfillmentOf> InFulfillmentOf { get; set; }

    [XmlElement("documentationOf")]
    public List<CDA_DocumentationOf> DocumentationOf { get; set; }

    [XmlElement("relatedDocument")]
    public List<CDA_RelatedDocument> RelatedDocument { get; set; }

    [XmlElement("authorization")]
    public List<CDA_Authorization> Authorization { get; set; }

    [XmlElement("component")]
    public CDA_Component Component { get; set; } = new CDA_Component();

    [XmlElement("componentOf")]
    public CDA_ComponentOf ComponentOf { get; set; }

    /// <summary>
    /// Serializes cda into xmlPath, creating the file or overwriting an existing one.
    /// </summary>
    public static WC_Result ToFile(CDA_ClinicalDocument cda, string xmlPath)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CDA_ClinicalDocument));
            // Produces indented output in UTF-8 with no byte order mark.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using XmlWriter writer = XmlWriter.Create(xmlPath, settings);
            // The using declaration disposes the writer when the method returns, which flushes the
            // serialized output to the file.
            serializer.Serialize(writer, cda);
            return WC_Result.Ok();
        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// Reads xmlPath into doc. doc is assigned on every path and is null when the read fails.
    /// </summary>
    public static WC_Result FromFile(string xmlPath, out CDA_ClinicalDocument doc)
    {
        try
        {
            // Comments and insignificant whitespace are skipped before the serializer sees the
            // input.
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true
            };
            using XmlReader reader = XmlReader.Create(xmlPath, settings);
            XmlSerializer serializer = new XmlSerializer(typeof(CDA_ClinicalDocument));
            doc = serializer.Deserialize(reader) as CDA_ClinicalDocument;
            // A null result is reported as a failure with a message rather than as an exception.
            return doc == null ? WC_Result.Fail("Failed to descrialize") : WC_Result.Ok();
        }
        catch (Exception ex)
        {
            // Any exception, such as a missing file or XML that does not match the type, leaves
            // doc null and is returned as a failure.
            doc = null;
            return WC_Result.Fail(ex);
        }
    }
}
