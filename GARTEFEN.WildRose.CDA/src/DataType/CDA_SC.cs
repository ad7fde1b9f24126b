using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// A character string that optionally may have a code as an attribute.
	/// </summary>
	public class CDA_SC : CDA_ST
	{
		public CDA_SC() { }
		/// <summary>
		/// Only sets the text; all code attributes stay null until assigned.
		/// </summary>
		public CDA_SC(string characterString) : base(characterString) { }

		/// <summary>
		/// Attribute <xref href="code"/>
		/// </summary>
		[XmlAttribute("code")]
		public string Code { get; set; }
		/// <summary>
		/// Attribute <xref href="codeSystem"/>
		/// </summary>
		[XmlAttribute("codeSystem")]
		public string CodeSystem { get; set; }
		/// <summary>
		/// Attribute <xref href="codeSystemName"/>
		/// </summary>
		[XmlAttribute("codeSystemName")]
		public string CodeSystemName { get; set; }
		/// <summary>
		/// Attribute <xref href="codeSystemVersion"/>
		/// </summary>
		[XmlAttribute("codeSystemVersion")]
		public string CodeSystemVersion { get; set; }
		/// <summary>
		/// Attribute <xref href="displayName"/>
		/// </summary>
		[XmlAttribute("displayName")]
		public string DisplayName { get; set; }
	}
}
