using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// A quantity of money. Currencies differ and conversion rates may be subject to variations over time. Hence the same amount of 42 EUR can have significantly different values at different points in time.
	/// </summary>
	public class CDA_MO : CDA_QTY
	{
		/// <summary>
		/// Attribute <xref href="currency"/>
		/// </summary>
		[XmlAttribute("currency")]
		public string Currency { get; set; }
		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value
		{
			// Null ValueDecimal means the value attribute is not written.
			get
			{
				if (ValueDecimal is null)
					return null;
				return ValueDecimal.Value.ToString(CultureInfo.InvariantCulture);
			}
			set
			{
				// Empty or missing text leaves the amount unset rather than zero.
				if (string.IsNullOrEmpty(value))
				{
					ValueDecimal = null;
					return;
				}

				// Text that does not parse as a double also leaves the amount unset.
				if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var valued))
				{
					ValueDecimal = valued;
					return;
				}

				ValueDecimal = null;
			}
		}
		/// <summary>
		/// Typed store behind Value; the currency is kept separately in Currency.
		/// </summary>
		[XmlIgnore]
		public double? ValueDecimal { get; set; }
	}
}
