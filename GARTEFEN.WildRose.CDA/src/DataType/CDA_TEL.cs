using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Communication address and type for a person or organization. Standard E.123 or RFC 2806, RFC 2396 notation for telephone numbers: telephone + country code + local area code + local number + extension.
	/// </summary>
	public class CDA_TEL : CDA_ANY
	{
		/// <summary>
		/// Attribute <xref href="value"/>
		/// </summary>
		[XmlAttribute("value")]
		public string Value { get; set; }
		/// <summary>
		/// Element <xref href="useablePeriod"/>
		/// </summary>
		[XmlElement("useablePeriod")]
		public List<CDA_SXCM_TS> UseablePeriod { get; set; }
		/// <summary>
		/// Attribute <xref href="use"/>
		/// </summary>
		[XmlAttribute("use")]
		public string Use { get; set; }
		/// <summary>
		/// Attribute <xref href="use"/>
		/// </summary>
		[XmlIgnore]
		public List<CDA_AddressUse> UseList
		{
			// A new list is built on every read; editing it leaves Use unchanged, so assign a list
			// back.
			get => CDAUtil_Enum.GetEnumList<CDA_AddressUse>(Use);
			// Joins the list into the single use attribute text.
			set => Use = CDAUtil_Enum.ToEnumListString<CDA_AddressUse>(value);
		}
	}
}
