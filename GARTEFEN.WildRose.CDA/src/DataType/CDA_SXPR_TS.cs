/*
 * A set expression over timestamps, serialized as SXPR_TS. Each comp element is an SXCM_TS subtype
 * carrying its own operator attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	[XmlType(TypeName = "SXPR_TS")]
	public class CDA_SXPR_TS : CDA_SXCM_TS
	{
		public CDA_SXPR_TS() { }
		public CDA_SXPR_TS(DateTime? date = null, bool withUtc = false)
		: base(date, withUtc) { }
		/// <summary>
		/// Element <xref href="comp"/>
		/// </summary>
		[XmlElement("comp")]
		public List<CDA_SXCM_TS> Components { get; set; }
	}
}
