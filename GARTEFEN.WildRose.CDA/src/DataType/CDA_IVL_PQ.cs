using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// An interval of in the domain of physical quantities
	/// </summary>
	public class CDA_IVL_PQ : CDA_ANY
	{
		/// <summary>
		/// Attribute <xref href="unit"/>
		/// </summary>
		[XmlAttribute("unit")]
		public string Unit { get; set; }
		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value
		{
			// Text is rebuilt from ValueDecimal, so input text is not kept as typed; "2.50" reads
			// back as "2.5".
			get
			{
				if (ValueDecimal is null)
					return null;
				return ValueDecimal.Value.ToString(CultureInfo.InvariantCulture);
			}
			set
			{
				// Null and empty text both clear the number, so the attribute is omitted on
				// output.
				if (string.IsNullOrEmpty(value))
				{
					ValueDecimal = null;
					return;
				}
				// Unparseable text such as "abc" also clears the number instead of throwing.
				if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var valued))
				{
					ValueDecimal = valued;
					return;
				}
				ValueDecimal = null;
			}
		}
		/// <summary>
		/// Typed store behind Value; despite the name it holds a double.
		/// </summary>
		[XmlIgnore]
		public double? ValueDecimal { get; set; }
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
			// Yields null when the operator text is absent or not a known set operator.
			get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_SetOperator>(Operator);
			set => Operator = value is null ? null : CDAUtil_Enum.ToXmlEnum<CDA_SetOperator>(value.Value);
		}

		/// <summary>
		/// Element <xref href="low"/>
		/// </summary>
		[XmlElement("low")]
		public CDA_IVXB_PQ Low { get; set; }
		/// <summary>
		/// Element <xref href="high"/>
		/// </summary>
		[XmlElement("high")]
		public CDA_IVXB_PQ High { get; set; }
		/// <summary>
		/// Element <xref href="center"/>
		/// </summary>
		[XmlElement("center")]
		public CDA_PQ Center { get; set; }
		/// <summary>
		/// Element <xref href="width"/>
		/// </summary>
		[XmlElement("width")]
		public CDA_PQ Width { get; set; }
	}
}
