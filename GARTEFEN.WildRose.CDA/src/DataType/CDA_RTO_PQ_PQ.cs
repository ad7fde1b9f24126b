using GARTEFEN.WildRose.CDA.Utility;

using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// A ratio of physical quantities
	/// </summary>
	public class CDA_RTO_PQ_PQ : CDA_PQ
	{
		/// <summary>
		/// Element <xref href="numerator"/>
		/// </summary>
		[XmlElement("numerator")]
		public CDA_PQ Numerator { get; set; }
		/// <summary>
		/// Element <xref href="denominator"/>
		/// </summary>
		[XmlElement("denominator")]
		public CDA_PQ Denominator { get; set; }
	}
}
