using GARTEFEN.WildRose.CDA.Utility;

using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Interval point with fixed indicator of boundary and IPQ added attributes.
	/// </summary>
	public class CDA_IVXB_PQ : CDA_PQ
	{
		/// <summary>
		/// Attribute <xref href="inclusive"/>
		/// </summary>
		[XmlAttribute("inclusive")]
		public string Inclusive
		{
			// Only "true", "false" or no attribute are ever written, whatever text was read.
			get
			{
				if (InclusiveBool is null)
					return null;
				if (InclusiveBool.Value == false)
					return "false";
				return "true";
			}
			// Text that the converter does not map to a flag gives null.
			set => InclusiveBool = CDAUtil_Convert.TextToBoolNullable(value);
		}
		/// <summary>
		/// Null means the inclusive attribute is left out.
		/// </summary>
		[XmlIgnore]
		public bool? InclusiveBool { get; set; }
	}
}
