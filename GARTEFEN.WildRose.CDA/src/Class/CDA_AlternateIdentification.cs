using GARTEFEN.WildRose.CDA.DataType;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
	/// <summary>
	/// Every member is placed in the urn:hl7-org:v3 namespace, even when this element sits under an
	/// element in another namespace.
	/// </summary>
	public class CDA_AlternateIdentification : CDA_Base
	{
		/// <summary>
		/// Attribute <xref href="classCode"/>
		/// </summary>
		[XmlAttribute("classCode", Namespace = "urn:hl7-org:v3")]
		public string ClassCode { get; set; } = "IDENT";

		/// <summary>
		/// Element <xref href="id"/>
		/// </summary>
		[XmlElement("id", Namespace = "urn:hl7-org:v3")]
		public CDA_II Id { get; set; } = new CDA_II();
		/// <summary>
		/// Element <xref href="code"/>
		/// </summary>
		[XmlElement("code", Namespace = "urn:hl7-org:v3")]
		public CDA_CD Code { get; set; }
		/// <summary>
		/// Element <xref href="statusCode"/>
		/// </summary>
		[XmlElement("statusCode", Namespace = "urn:hl7-org:v3")]
		public CDA_CS StatusCode { get; set; }
		/// <summary>
		/// Element <xref href="effectiveTime"/>
		/// </summary>
		[XmlElement("effectiveTime", Namespace = "urn:hl7-org:v3")]
		public CDA_IVL_TS EffectiveTime { get; set; }
	}
}
