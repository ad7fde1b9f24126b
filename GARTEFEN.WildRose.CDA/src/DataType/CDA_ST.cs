using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// A character string data value.
	/// </summary>
	public class CDA_ST : CDA_ANY
	{
		/// <summary>
		/// Parameterless constructor needed for XML deserialization.
		/// </summary>
		public CDA_ST() { }
		public CDA_ST(string text)
		{
			XmlText = text;
		}

		/// <summary>
		/// Attribute <xref href="representation"/>
		/// </summary>
		[XmlAttribute("representation")]
		public string Representation { get; set; }
		/// <summary>
		/// Attribute <xref href="representation"/>
		/// </summary>
		[XmlIgnore]
		public string RepresentationValue => Representation ?? "TXT";

		/// <summary>
		/// Attribute <xref href="mediaType"/>
		/// </summary>
		[XmlAttribute("mediaType")]
		public string MediaType { get; set; }
		/// <summary>
		/// Attribute <xref href="mediaType"/>
		/// </summary>
		[XmlIgnore]
		public string MediaTypeValue => MediaType ?? "text/plain";

		/// <summary>
		/// Attribute <xref href="language"/>
		/// </summary>
		[XmlAttribute("language")]
		public string Language { get; set; }

		/// <summary>
		/// Element text content
		/// </summary>
		[XmlText]
		public string XmlText { get; set; }
	}
}
