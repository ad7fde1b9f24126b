using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Interval of integer
	/// </summary>
	public class CDA_IVL_INT : CDA_ANY
	{
		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value
		{
			// Derived from ValueInt on each read, so a null ValueInt leaves the value attribute
			// out of the XML.
			get
			{
				var value = ValueInt;
				if (value is null)
					return null;
				return value.ToString();
			}
			set
			{
				// Text that is not a whole number, such as "1.5" or "", sets ValueInt to null
				// rather than throwing, so the attribute is dropped when written back.
				if (int.TryParse(value, out var valueint))
					ValueInt = valueint;
				else
					ValueInt = null;
			}
		}
		/// <summary>
		/// Typed store behind Value; set this from code instead of the text.
		/// </summary>
		[XmlIgnore]
		public int? ValueInt { get; set; }
		/// <summary>
		/// Attribute <xref href="operator"/>
		/// </summary>
		[XmlAttribute("operator")]
		public string Operator { get; set; }
		/// <summary>
		/// Attribute <xref href="operator"/>
		/// </summary>
		[XmlIgnore]
		public CDA_SetOperator? OperatorEnum
		{
			// Reads the operator text on every access and yields null when it is absent or not a
			// known set operator.
			get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_SetOperator>(Operator);
			// Null removes the operator attribute.
			set => Operator = value is null ? null : CDAUtil_Enum.ToXmlEnum<CDA_SetOperator>(value.Value);
		}

		/// <summary>
		/// Element <xref href="low"/>
		/// </summary>
		[XmlElement("low")]
		public CDA_IVXB_INT Low { get; set; }
		/// <summary>
		/// Element <xref href="center"/>
		/// </summary>
		[XmlElement("center")]
		public CDA_INT Center { get; set; }
		/// <summary>
		/// Element <xref href="width"/>
		/// </summary>
		[XmlElement("width")]
		public CDA_INT Width { get; set; }
		/// <summary>
		/// Element <xref href="high"/>
		/// </summary>
		[XmlElement("high")]
		public CDA_IVXB_INT High { get; set; }
	}
}
