/*
 * Models a time interval with low, high, center and width parts, serialized as IVL_TS. The
 * constructor leaves the inherited point value empty. It builds the bounds through SetLow and
 * SetHigh, which wrap each date in an IVXB_TS carrying the same UTC flag.
 */
using GARTEFEN.WildRose.CDA.Utility;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	[XmlType(TypeName = "IVL_TS")]
	public class CDA_IVL_TS : CDA_SXCM_TS
	{
		public CDA_IVL_TS() { }
		public CDA_IVL_TS(DateTime? low = null, DateTime? high = null, bool withUtc = false)
		: base(null, withUtc)
		{
			SetLow(low, withUtc);
			SetHigh(high, withUtc);
		}

		/// <summary>
		/// Element <xref href="low"/>
		/// </summary>
		[XmlElement("low")]
		public CDA_IVXB_TS Low { get; set; }
		/// <summary>
		/// Element <xref href="center"/>
		/// </summary>
		[XmlElement("center")]
		public CDA_TS Center { get; set; }
		/// <summary>
		/// Element <xref href="width"/>
		/// </summary>
		[XmlElement("width")]
		public CDA_PQ Width { get; set; }
		/// <summary>
		/// Element <xref href="high"/>
		/// </summary>
		[XmlElement("high")]
		public CDA_IVXB_TS High { get; set; }


		public void SetLow(DateTime? date, bool withUtc = false)
		{
			// A null date sets Low to null, so the low element is left out of the XML rather than
			// written empty.
			Low = date is null ? null : new CDA_IVXB_TS(date, withUtc);
		}
		public void SetHigh(DateTime? date, bool withUtc = false)
		{
			High = date is null ? null : new CDA_IVXB_TS(date, withUtc);
		}
	}
}
