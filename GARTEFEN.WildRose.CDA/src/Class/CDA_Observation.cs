using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
    /// <summary>
    /// Observation
    /// </summary>
    /// <remarks>
    /// base type of observation classes.
    /// </remarks>
    public class CDA_Observation : CDA_Base
    {
        /// <summary>
        /// Class Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassObservation ClassCodeEnum
        {
            // An unknown or empty classCode reads back as Observation, so the enum never exposes
            // the raw text; the string property keeps what was read.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassObservation>(ClassCode, CDA_ActClassObservation.Observation);
            // Setting the enum overwrites the raw ClassCode text, so any unparsed value read from
            // XML is lost.
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Negation Indicator
        /// </summary>
        [XmlAttribute("negationInd")]
        public string? NegationInd
        {
            // Only a null bool omits the attribute; any non-null value is written in lowercase
            // "true" or "false" form.
            get => (NegationIndBool == null) ? null : (NegationIndBool == false ? "false" : "true");
            // Text that cannot be read as a bool leaves NegationIndBool null, so the attribute is
            // dropped on the next write.
            set => NegationIndBool = CDAUtil_Convert.TextToBoolNullable(value);
        }

        /// <summary>
        /// Negation Indicator (bool)
        /// </summary>
        [XmlIgnore]
        public bool? NegationIndBool { get; set; }

        /// <summary>
        /// Realm Code (multiple)
        /// </summary>
        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        /// <summary>
        /// Type ID
        /// </summary>
        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Identification (multiple)
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// A code characterizing the kind of observation that is recorded (e.g., vital signs, laboratory test, complaint, physical finding)
        /// </summary>
        [XmlElement("code")]
        public CDA_CD? Code { get; set; } = new();

        /// <summary>
        /// An expression that details how a value has been derived.
        /// </summary>
        [XmlElement("derivationExpr")]
        public CDA_ST? DerivationExpr { get; set; }

        /// <summary>
        /// Narrative Block
        /// </summary>
        [XmlElement("text")]
        public CDA_ED? Text { get; set; }

        /// <summary>
        /// Subject's Status
        /// </summary>
        [XmlElement("statusCode")]
        public CDA_CS? StatusCode { get; set; }

        /// <summary>
        /// The date and time the author began taking responsibility and accountability for the content of the observation.
        /// </summary>
        [XmlElement("effectiveTime")]
        public CDA_IVL_TS? EffectiveTime { get; set; }

        /// <summary>
        /// Specimen Collection Priority DT
        /// </summary>
        [XmlElement("priorityCode")]
        public CDA_CE? PriorityCode { get; set; }

        /// <summary>
        /// Specified Repeat Information
        /// </summary>
        [XmlElement("repeatNumber")]
        public CDA_IVL_INT? RepeatNumber { get; set; }

        /// <summary>
        /// Human language in which content is authored.
        /// </summary>
        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        /// <summary>
        /// Observation Results
        /// </summary>
        [XmlElement("value", typeof(CDA_ObservationValueWrapper))]
        public List<CDA_ObservationValueWrapper>? Value { get; set; }

        /// <summary>
        /// Observation Result Interpretation
        /// </summary>
        [XmlElement("interpretationCode")]
        public List<CDA_CE>? InterpretationCode { get; set; }

        /// <summary>
        /// How the Observation Was Performed
        /// </summary>
        [XmlElement("methodCode")]
        public List<CDA_CE>? MethodCode { get; set; }

        /// <summary>
        /// Method Target Site
        /// </summary>
        [XmlElement("targetSiteCode")]
        public List<CDA_CD>? TargetSiteCode { get; set; }

        /// <summary>
        /// Right of Subject
        /// </summary>
        [XmlElement("subject")]
        public CDA_Subject? Subject { get; set; }

        /// <summary>
        /// Participant
        /// </summary>
        [XmlElement("specimen")]
        public List<CDA_Specimen>? Specimen { get; set; }

        /// <summary>
        /// Performer
        /// </summary>
        [XmlElement("performer")]
        public List<CDA_Performer2>? Performer { get; set; }

        /// <summary>
        /// Author
        /// </summary>
        [XmlElement("author")]
        public List<CDA_Author>? Author { get; set; }

        /// <summary>
        /// Informant
        /// </summary>
        [XmlElement("informant")]
        public List<CDA_Informant>? Informant { get; set; }

        /// <summary>
        /// Participant
        /// </summary>
        [XmlElement("participant")]
        public List<CDA_Participant2>? Participant { get; set; }

        /// <summary>
        /// Entry
        /// </summary>
        [XmlElement("entryRelationship")]
        public List<CDA_EntryRelationship>? EntryRelationship { get; set; }

        /// <summary>
        /// Reference
        /// </summary>
        [XmlElement("reference")]
        public List<CDA_Reference>? Reference { get; set; }

        /// <summary>
        /// Precondition
        /// </summary>
        [XmlElement("precondition")]
        public List<CDA_Precondition>? Precondition { get; set; }

        /// <summary>
        /// Reference Range.
        /// </summary>
        [XmlElement("referenceRange")]
        public List<CDA_ObservationReferenceRange>? ReferenceRange { get; set; }

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Mood Code
        /// </summary>
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Observation Reference Range.
    /// </summary>
    public class CDA_ObservationReferenceRange : CDA_InfrastructureRoot
    {
        /// <summary>
        /// Type Code.
        /// </summary>
        [XmlAttribute("typeCode")]
        public string? TypeCode { get; set; }

        /// <summary>
        /// Type Code Value (read only)
        /// </summary>
        [XmlIgnore]
        public string TypeCodeValue { get => TypeCode ?? "REFV"; }

        /// <summary>
        /// Always created, so a reference range writes an observationRange element even when
        /// nothing was set on it.
        /// </summary>
        [XmlElement("observationRange")]
        public CDA_ObservationRange ObservationRange { get; set; } = new();
    }

    /// <summary>
    /// Observation Value Wrapper
    /// </summary>
    /// <remarks>
    /// This is necessary because the 'value' node may contain any data type (HXIT issue).
    /// </remarks>
    public class CDA_ObservationValueWrapper : IXmlSerializable
    {
        /// <summary>
        /// Value
        /// </summary>
        public object? Value { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CDA_ObservationValueWrapper() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value"></param>
        public CDA_ObservationValueWrapper(object value)
        {
            Value = value;
        }

        /// <summary>
        /// GetSchema
        /// </summary>
        /// <returns></returns>
        public XmlSchema? GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Read from Xml
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Returns without moving the reader when the current node is not "value".
            if (reader.Name != "value") return;
            // The prefixed name only matches when the document binds the instance namespace to
            // "xsi"; another prefix yields null and the element is skipped.
            var xsiType = reader.GetAttribute("xsi:type");

            // Each case must consume the whole element, because the serializer resumes reading
            // right after this method returns.
            switch (xsiType)
            {
                case "PQ":
                    {
                        // Attributes must be read before ReadStartElement, which moves the reader
                        // off the element and its attributes.
                        string value = reader.GetAttribute("value")!;
                        string unit = reader.GetAttribute("unit")!;

                        // Consumes only the start tag; a PQ element with child content or a
                        // separate end tag would leave the reader misplaced.
                        reader.ReadStartElement("value");

                        Value = new CDA_PQ() { Value = value, Unit = unit };
                        break;
                    }

                case "ST":
                    {
                        // ST carries its text as content, so unlike PQ it reads the body and then
                        // the end tag. An empty element "<value/>" has neither.
                        bool isEmpty = reader.IsEmptyElement;
                        reader.ReadStartElement("value");
                        var s = isEmpty ? string.Empty : reader.ReadContentAsString();
                        if (!isEmpty) reader.ReadEndElement();

                        Value = new CDA_ST() { XmlText = s };
                        break;
                    }

                case "INT":
                    {
                        string value = reader.GetAttribute("value")!;
                        // A missing or non-numeric value attribute leaves the result null instead
                        // of throwing.
                        int? result = null;
                        if (int.TryParse(value, out var i))
                            result = i;

                        reader.ReadStartElement("value");
                        Value = new CDA_INT(result);
                        break;
                    }

                case "REAL":
                    {
                        string value = reader.GetAttribute("value")!;
                        double? result = null;
                        if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var i))
                            result = i;

                        reader.ReadStartElement("value");
                        Value = new CDA_REAL(result);
                        break;
                    }

                case "CD":
                    {
                        // The code, its code system and displayName are kept.
                        var code = reader.GetAttribute("code")!;
                        var displayName = reader.GetAttribute("displayName")!;
                        var cd = new CDA_CD()
                        {
                            Code = code, DisplayName = displayName,
                            CodeSystem = reader.GetAttribute("codeSystem"),
                            CodeSystemName = reader.GetAttribute("codeSystemName"),
                            CodeSystemVersion = reader.GetAttribute("codeSystemVersion")
                        };

                        reader.ReadStartElement("value");

                        Value = cd;
                        break;
                    }

                // ED keeps its attributes and text data; the base64 integrity check is decoded
                // into bytes.
                case "ED":
                    {
                        var edValue = new CDA_ED()
                        {
                            MediaType = reader.GetAttribute("mediaType"),
                            Language = reader.GetAttribute("language"),
                            Compression = reader.GetAttribute("compression"),
                            IntegrityCheckAlgorithm = reader.GetAttribute("integrityCheckAlgorithm"),
                            Representation = reader.GetAttribute("representation")
                        };

                        var icBase64 = reader.GetAttribute("integrityCheck");
                        // A malformed base64 integrityCheck throws FormatException from
                        // Convert.FromBase64String.
                        if (!string.IsNullOrEmpty(icBase64))
                            edValue.IntegrityCheck = Convert.FromBase64String(icBase64);

                        // An ED with no data is written as an empty element, which has no
                        // content or end tag to read.
                        bool isEmpty = reader.IsEmptyElement;
                        reader.ReadStartElement("value");

                        if (!isEmpty)
                        {
                            // Text around child elements is data; a reference child is kept and
                            // any other child is skipped.
                            var data = string.Empty;
                            while (reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (reader.NodeType != XmlNodeType.Element)
                                    data += reader.ReadContentAsString();
                                else
                                {
                                    if (reader.LocalName == "reference")
                                        edValue.Reference = new CDA_TEL() { Value = reader.GetAttribute("value") };
                                    reader.Skip();
                                }
                            }
                            edValue.Data = data;
                            reader.ReadEndElement();
                        }

                        Value = edValue;
                        break;
                    }

                // An unknown or missing xsi:type leaves Value null, so that element is dropped
                // when the object is written again.
                default:
                    reader.Skip();
                    break;
            }
        }

        /// <summary>
        /// Write to Xml
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // With no value, the serializer still writes an empty "value" element with no
            // xsi:type.
            if (Value == null) return;

            switch (Value)
            {
                case CDA_PQ pq:
                    // Attributes must come before any text content, so the type attribute is
                    // always written first.
                    writer.WriteAttributeString("xsi", "type", null, "PQ");
                    writer.WriteAttributeString("value", pq.Value);
                    if (!string.IsNullOrEmpty(pq.Unit))
                        writer.WriteAttributeString("unit", pq.Unit);
                    break;

                case CDA_ST st:
                    writer.WriteAttributeString("xsi", "type", null, "ST");
                    writer.WriteString(st.XmlText ?? "");
                    break;

                case CDA_INT i:
                    writer.WriteAttributeString("xsi", "type", null, "INT");
                    // A null number writes no value attribute, because WriteAttributeString skips
                    // nulls; the element then reads back as null.
                    writer.WriteAttributeString("value", i.Value?.ToString());
                    break;

                case CDA_REAL r:
                    writer.WriteAttributeString("xsi", "type", null, "REAL");
                    // Value is already text in the invariant culture, as it is parsed on read.
                    writer.WriteAttributeString("value", r.Value?.ToString());
                    break;

                // Empty attributes are omitted; round-tripping keeps the code, its code system
                // and displayName.
                case CDA_CD cd:
                    writer.WriteAttributeString("xsi", "type", null, "CD");
                    if (!string.IsNullOrEmpty(cd.Code))
                        writer.WriteAttributeString("code", cd.Code);
                    if (!string.IsNullOrEmpty(cd.CodeSystem))
                        writer.WriteAttributeString("codeSystem", cd.CodeSystem);
                    if (!string.IsNullOrEmpty(cd.CodeSystemName))
                        writer.WriteAttributeString("codeSystemName", cd.CodeSystemName);
                    if (!string.IsNullOrEmpty(cd.CodeSystemVersion))
                        writer.WriteAttributeString("codeSystemVersion", cd.CodeSystemVersion);
                    if (!string.IsNullOrEmpty(cd.DisplayName))
                        writer.WriteAttributeString("displayName", cd.DisplayName);
                    break;

                case CDA_ED ed:
                    writer.WriteAttributeString("xsi", "type", null, "ED");
                    if (!string.IsNullOrEmpty(ed.MediaType))
                        writer.WriteAttributeString("mediaType", ed.MediaType);
                    if (!string.IsNullOrEmpty(ed.Language))
                        writer.WriteAttributeString("language", ed.Language);
                    if (!string.IsNullOrEmpty(ed.Compression))
                        writer.WriteAttributeString("compression", ed.Compression);
                    // Base64 text is written only for a non-empty integrity check, matching the
                    // decode on read.
                    if (ed.IntegrityCheck != null && ed.IntegrityCheck.Length > 0)
                        writer.WriteAttributeString("integrityCheck", Convert.ToBase64String(ed.IntegrityCheck));
                    if (!string.IsNullOrEmpty(ed.IntegrityCheckAlgorithm))
                        writer.WriteAttributeString("integrityCheckAlgorithm", ed.IntegrityCheckAlgorithm);
                    if (!string.IsNullOrEmpty(ed.Representation))
                        writer.WriteAttributeString("representation", ed.Representation);
                    if (!string.IsNullOrEmpty(ed.Data))
                        writer.WriteString(ed.Data);
                    // After the text, so that no indentation is added to it.
                    if (ed.Reference != null)
                    {
                        writer.WriteStartElement("reference");
                        writer.WriteAttributeString("value", ed.Reference.Value);
                        writer.WriteEndElement();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Multimedia observation
    /// </summary>
    /// <remarks>
    /// base type of observation classes.
    /// </remarks>
    public class CDA_ObservationMedia : CDA_Base
    {
        /// <summary>
        /// ObservationMedia ID
        /// </summary>
        [XmlAttribute("ID")]
        public string? ID { get; set; }

        /// <summary>
        /// Class Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassObservation ClassCodeEnum
        {
            // Unparsed or empty classCode reads as Observation.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassObservation>(ClassCode, CDA_ActClassObservation.Observation);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Morr Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActMood MoodCodeEnum
        {
            // Unparsed or empty moodCode reads as Event.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMood>(MoodCode, CDA_ActMood.Event);
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Realm Code (multiple)
        /// </summary>
        [XmlElement("realmCode")]
        public List<CDA_CS>? RealmCode { get; set; }

        /// <summary>
        /// Type ID
        /// </summary>
        [XmlElement("typeId")]
        public CDA_II? TypeId { get; set; }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Identification (multiple)
        /// </summary>
        [XmlElement("id")]
        public List<CDA_II>? Id { get; set; }

        /// <summary>
        /// Human language in which content is authored.
        /// </summary>
        [XmlElement("languageCode")]
        public CDA_CS? LanguageCode { get; set; }

        /// <summary>
        /// Right of Subject
        /// </summary>
        [XmlElement("subject")]
        public CDA_Subject? Subject { get; set; }

        /// <summary>
        /// Participant
        /// </summary>
        [XmlElement("specimen")]
        public List<CDA_Specimen>? Specimen { get; set; }

        /// <summary>
        /// Performer
        /// </summary>
        [XmlElement("performer")]
        public List<CDA_Performer2>? Performer { get; set; }

        /// <summary>
        /// Author
        /// </summary>
        [XmlElement("author")]
        public List<CDA_Author>? Author { get; set; }

        /// <summary>
        /// Informant
        /// </summary>
        [XmlElement("informant")]
        public List<CDA_Informant>? Informant { get; set; }

        /// <summary>
        /// Participant
        /// </summary>
        [XmlElement("participant")]
        public List<CDA_Participant2>? Participant { get; set; }

        /// <summary>
        /// Entry
        /// </summary>
        [XmlElement("entryRelationship")]
        public List<CDA_EntryRelationship>? EntryRelationship { get; set; }

        /// <summary>
        /// Reference
        /// </summary>
        [XmlElement("reference")]
        public List<CDA_Reference>? Reference { get; set; }

        /// <summary>
        /// Precondition
        /// </summary>
        [XmlElement("precondition")]
        public List<CDA_Precondition>? Precondition { get; set; }

        /// <summary>
        /// Multimedia Observation Value
        /// </summary>
        /// <remarks>
        /// Set the value of media file for rendering the subject of this observation.
        /// </remarks>
        [XmlElement("value")]
        public CDA_ED Value { get; set; } = new();

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Mood Code
        /// </summary>
        [XmlAttribute("moodCode")]
        public string MoodCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Observation Range
    /// </summary>
    /// <remarks>
    /// This type belongs to "Observation Media" and "Organizer" class.
    /// </remarks>
    public class CDA_ObservationRange : CDA_Base
    {
        /// <summary>
        /// Class Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActClassObservation ClassCodeEnum
        {
            // Unparsed or empty classCode reads as Observation.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActClassObservation>(ClassCode, CDA_ActClassObservation.Observation);
            set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Mood Code Enum
        /// </summary>
        [XmlIgnore]
        public CDA_ActMoodPredicate MoodCodeEnum
        {
            // Unparsed or absent moodCode reads as EventCriterion; because MoodCode is nullable,
            // it is omitted when unset.
            get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMoodPredicate>(MoodCode, CDA_ActMoodPredicate.EventCriterion);
            set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
        }

        /// <summary>
        /// Template Id (multiple)
        /// </summary>
        [XmlElement("templateId")]
        public List<CDA_II>? TemplateId { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [XmlElement("code")]
        public CDA_CD? Code { get; set; }

        /// <summary>
        /// Narrative Block
        /// </summary>
        [XmlElement("text")]
        public CDA_ED? Text { get; set; }

        /// <summary>
        /// Interpretation
        /// </summary>
        [XmlElement("interpretationCode")]
        public CDA_CE? InterpretationCode { get; set; }

        /// <summary>
        /// Class Code
        /// </summary>
        [XmlAttribute("classCode")]
        public string ClassCode { get; set; } = string.Empty;

        /// <summary>
        /// Mood Code
        /// </summary>
        [XmlAttribute("moodCode")]
        public string? MoodCode { get; set; }
    }
}
