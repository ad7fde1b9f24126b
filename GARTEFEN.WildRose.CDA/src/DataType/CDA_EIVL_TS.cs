/*
 * An event-related timestamp serialized under the EIVL_TS type name. It adds an optional event
 * code and an offset interval to the inherited time value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	[XmlType(TypeName = "EIVL_TS")]
	public class CDA_EIVL_TS : CDA_SXCM_TS
	{
		public CDA_EIVL_TS() { }
		public CDA_EIVL_TS(DateTime? date = null, bool withUtc = false)
		: base(date, withUtc) { }
		/// <summary>
		/// Element <xref href="event"/>
		/// </summary>
		[XmlElement("event")]
		public CDA_CE Event { get; set; }
		/// <summary>
		/// Element <xref href="offset"/>
		/// </summary>
		[XmlElement("offset")]
		public CDA_IVL_PQ Offset { get; set; }
	}
}
