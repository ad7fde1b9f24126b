using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// A dimensioned quantity expressed as a product of a numeric value and a unit of measure.
	/// </summary>
	public class CDA_PQ : CDA_QTY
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
			// Rebuilt from ValueDecimal on each read; "10.0" is written back as "10".
			get
			{
				if (ValueDecimal is null)
					return null;
				return ValueDecimal.Value.ToString(CultureInfo.InvariantCulture);
			}
			set
			{
				// Null and empty text clear the number, so the attribute is dropped on output.
				if (string.IsNullOrEmpty(value))
				{
					ValueDecimal = null;
					return;
				}
				// Unparseable text such as "n/a" also clears the number instead of throwing.
				if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var valued))
				{
					ValueDecimal = valued;
					return;
				}
				ValueDecimal = null;
			}
		}
		/// <summary>
		/// Typed store behind Value; the unit stays in Unit.
		/// </summary>
		[XmlIgnore]
		public double? ValueDecimal { get; set; }

		/// <summary>
		/// Element <xref href="translation"/>
		/// </summary>
		[XmlElement("translation")]
		public CDA_PQR Translation { get; set; }
	}
}
