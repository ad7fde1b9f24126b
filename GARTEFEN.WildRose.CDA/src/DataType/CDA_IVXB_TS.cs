/*
 * A timestamp for an interval boundary, serialized as IVXB_TS. It adds an inclusive flag to the
 * inherited time value.
 */
using GARTEFEN.WildRose.CDA.Utility;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	[XmlType(TypeName = "IVXB_TS")]
	public class CDA_IVXB_TS : CDA_TS
	{
		public CDA_IVXB_TS() { }
		public CDA_IVXB_TS(DateTime? date = null, bool withUtc = false)
		: base(date, withUtc) { }
		/// <summary>
		/// Attribute <xref href="inclusive"/>
		/// </summary>
		[XmlAttribute("inclusive")]
		public string Inclusive
		{
			// The nullable bool is the stored state. Null gives no attribute, and false or true
			// are written as lowercase text.
			get
			{
				if (InclusiveBool is null)
					return null;
				if (InclusiveBool.Value == false)
					return "false";
				return "true";
			}
			set => InclusiveBool = CDAUtil_Convert.TextToBoolNullable(value);
		}
		[XmlIgnore]
		public bool? InclusiveBool { get; set; }
	}
}
