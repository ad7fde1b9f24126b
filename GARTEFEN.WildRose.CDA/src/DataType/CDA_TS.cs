/*
 * A timestamp serialized as TS. The value attribute is text derived from a nullable DateTime and a
 * UTC flag, and neither of those is serialized.
 */
using GARTEFEN.WildRose.CDA.Utility;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Represents a quantity measuring a time.
	/// </summary>
	[XmlInclude(typeof(CDA_IVXB_TS))]
	[XmlInclude(typeof(CDA_SXCM_TS))]
	[XmlType(TypeName = "TS")]
	public class CDA_TS : CDA_ANY
	{
		public CDA_TS() { }
		public CDA_TS(DateTime? date = null, bool withUtc = false)
		{
			UseUTC = withUtc;
			ValueDateTime = date;
		}

		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value
		{
			// The text is rebuilt from ValueDateTime on every read using UseUTC. UseUTC is
			// XmlIgnore, so a deserialized instance keeps its default of false.
			get => CDAUtil_Convert.DateToString(ValueDateTime, true, true, UseUTC);
			set => ValueDateTime = CDAUtil_Convert.StringToDate(value);
		}
		[XmlIgnore]
		public bool UseUTC { get; set; }
		[XmlIgnore]
		public DateTime? ValueDateTime { get; set; }
	}
}
