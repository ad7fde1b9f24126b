using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Represents one part of a postal address such as a street or post box component.
	/// </summary>
	public class CDA_ADXP : CDA_ST
	{
		/// <summary>
		/// Parameterless constructor needed for XML deserialization.
		/// </summary>
		public CDA_ADXP() { }
		public CDA_ADXP(string characterString, string partType = null)
		: base(characterString)
		{
			// A null part type leaves the partType attribute out.
			PartType = partType;
		}

		/// <summary>
		/// Attribute <xref href="partType"/>
		/// </summary>
		[XmlAttribute("partType")]
		public string PartType { get; set; }
	}
}
