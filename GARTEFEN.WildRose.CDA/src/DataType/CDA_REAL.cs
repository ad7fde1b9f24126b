using GARTEFEN.WildRose.CDA.Utility;

using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Represents a decimal value including integer as well as all the real numbers in the range –∞ to +∞.
	/// </summary>
	public class CDA_REAL : CDA_QTY
	{
		/// <summary>
		/// Parameterless constructor needed for XML deserialization.
		/// </summary>
		public CDA_REAL() { }
		/// <summary>
		/// A null value leaves the attribute unwritten.
		/// </summary>
		public CDA_REAL(double? real)
		{
			ValueDecimal = real;
		}
		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value
		{
			get
			{
				if (ValueDecimal is null)
					return null;
				return ValueDecimal.Value.ToString(CultureInfo.InvariantCulture);
			}
			set
			{
				// Empty text clears the number rather than storing zero.
				if (string.IsNullOrEmpty(value))
				{
					ValueDecimal = null;
					return;
				}

				// Unparseable text also clears the number, so bad input is dropped on the next
				// write.
				if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var valued))
				{
					ValueDecimal = valued;
					return;
				}
				ValueDecimal = null;
			}
		}
		[XmlIgnore]
		public double? ValueDecimal { get; set; }
	}
}
