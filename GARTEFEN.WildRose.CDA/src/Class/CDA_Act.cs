using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Infrastructure;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
	/// <summary>
	/// ClassCode, MoodCode and Code start filled in, so their elements or attributes are written
	/// even when never set.
	/// </summary>
	public class CDA_Act : CDA_Base
	{
		/// <summary>
		/// Attribute <xref href="nullFlavor"/>
		/// </summary>
		[XmlAttribute("nullFlavor")]
		public string NullFlavor { get; set; }
		/// <summary>
		/// Attribute <xref href="nullFlavor"/>
		/// </summary>
		[XmlIgnore]
		public CDA_NullFlavor? NullFlavorEnum
		{
			// Null when nullFlavor is absent or not a known value.
			get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_NullFlavor>(NullFlavor);
			set => NullFlavor = value is null ? null : CDAUtil_Enum.ToXmlEnum<CDA_NullFlavor>(value.Value);
		}

		/// <summary>
		/// Attribute <xref href="classCode"/>
		/// </summary>
		[XmlAttribute("classCode")]
		public string ClassCode { get; set; } = string.Empty;
		/// <summary>
		/// Attribute <xref href="moodCode"/>
		/// </summary>
		[XmlAttribute("moodCode")]
		public string MoodCode { get; set; } = string.Empty;
		/// <summary>
		/// Attribute <xref href="moodCode"/>
		/// </summary>
		[XmlIgnore]
		public CDA_ActMood MoodCodeEnum
		{
			// Falls back to Event when moodCode is empty or unknown, so this read can differ from
			// the raw attribute.
			get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_ActMood>(MoodCode, CDA_ActMood.Event);
			set => MoodCode = CDAUtil_Enum.ToXmlEnum(value);
		}

		/// <summary>
		/// Element <xref href="realmCode"/>
		/// </summary>
		[XmlElement("realmCode")]
		public List<CDA_CS> RealmCode { get; set; }
		/// <summary>
		/// Element <xref href="typeId"/>
		/// </summary>
		[XmlElement("typeId")]
		public CDA_II TypeId { get; set; }
		/// <summary>
		/// Element <xref href="templateId"/>
		/// </summary>
		[XmlElement("templateId")]
		public List<CDA_II> TemplateId { get; set; }
		/// <summary>
		/// Element <xref href="id"/>
		/// </summary>
		[XmlElement("id")]
		public List<CDA_II> Id { get; set; }
		/// <summary>
		/// Element <xref href="code"/>
		/// </summary>
		[XmlElement("code")]
		public CDA_CD Code { get; set; } = new CDA_CD();
		/// <summary>
		/// Attribute <xref href="negationInd"/>
		/// </summary>
		[XmlAttribute("negationInd")]
		public string NegationInd
		{
			// Only "true", "false" or no attribute are written.
			get
			{
				if (NegationIndBool is null)
					return null;
				if (NegationIndBool.Value == false)
					return "false";
				return "true";
			}
			// Text the converter cannot map gives null, which drops the attribute.
			set => NegationIndBool = CDAUtil_Convert.TextToBoolNullable(value);
		}
		/// <summary>
		/// Attribute <xref href="negationInd"/>
		/// </summary>
		[XmlIgnore]
		public bool? NegationIndBool { get; set; }

		/// <summary>
		/// Element <xref href="text"/>
		/// </summary>
		[XmlElement("text")]
		public CDA_ED Text { get; set; }
		/// <summary>
		/// Element <xref href="statusCode"/>
		/// </summary>
		[XmlElement("statusCode")]
		public CDA_CS StatusCode { get; set; }
		/// <summary>
		/// Element <xref href="effectiveTime"/>
		/// </summary>
		[XmlElement("effectiveTime")]
		public CDA_IVL_TS EffectiveTime { get; set; }
		/// <summary>
		/// Element <xref href="priorityCode"/>
		/// </summary>
		[XmlElement("priorityCode")]
		public CDA_CE PriorityCode { get; set; }
		/// <summary>
		/// Element <xref href="languageCode"/>
		/// </summary>
		[XmlElement("languageCode")]
		public CDA_CS LanguageCode { get; set; }
		/// <summary>
		/// Element <xref href="subject"/>
		/// </summary>
		[XmlElement("subject")]
		public CDA_Subject Subject { get; set; }
		/// <summary>
		/// Element <xref href="specimen"/>
		/// </summary>
		[XmlElement("specimen")]
		public List<CDA_Specimen> Specimen { get; set; }
		/// <summary>
		/// Element <xref href="performer"/>
		/// </summary>
		[XmlElement("performer")]
		public List<CDA_Performer2> Performer { get; set; }
		/// <summary>
		/// Element <xref href="author"/>
		/// </summary>
		[XmlElement("author")]
		public List<CDA_Author> Author { get; set; }
		/// <summary>
		/// Element <xref href="informant"/>
		/// </summary>
		[XmlElement("informant")]
		public List<CDA_Informant> Informant { get; set; }
		/// <summary>
		/// Element <xref href="participant"/>
		/// </summary>
		[XmlElement("participant")]
		public List<CDA_Participant2> Participant { get; set; }
		/// <summary>
		/// Element <xref href="entryRelationship"/>
		/// </summary>
		[XmlElement("entryRelationship")]
		public List<CDA_EntryRelationship> EntryRelationship { get; set; }
		/// <summary>
		/// Element <xref href="reference"/>
		/// </summary>
		[XmlElement("reference")]
		public List<CDA_Reference> Reference { get; set; }
		/// <summary>
		/// Element <xref href="precondition"/>
		/// </summary>
		[XmlElement("precondition")]
		public List<CDA_Precondition> Precondition { get; set; }
	}
}
