using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Convenient constructor of sets based set operators. The type code attribute determines how this is turned into a single HXIT value type per standard set operations.
	/// </summary>
	[XmlInclude(typeof(CDA_IVL_TS))]
	[XmlInclude(typeof(CDA_EIVL_TS))]
	[XmlInclude(typeof(CDA_PIVL_TS))]
	[XmlInclude(typeof(CDA_SXPR_TS))]
	[XmlType(TypeName = "SXCM_TS")]
	public abstract class CDA_SXCM_TS : CDA_TS
	{
		/// <summary>
		/// Abstract; only the included subtypes below can appear in the XML.
		/// </summary>
		public CDA_SXCM_TS() { }
		public CDA_SXCM_TS(DateTime? date = null, bool withUtc = false)
		: base(date, withUtc) { }
		/// <summary>
		/// Attribute <xref href="operator"/>
		/// </summary>
		[XmlAttribute("operator")]
		public string Operator { get; set; }
		/// <summary>
		/// Attribute <xref href="operator"/>
		/// </summary>
		[XmlIgnore]
		public CDA_SetOperator? OperatorEnum
		{
			// Null when the operator text is absent or not a known set operator.
			get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_SetOperator>(Operator);
			// Null removes the operator attribute.
			set => Operator = value is null ? null : CDAUtil_Enum.ToXmlEnum<CDA_SetOperator>(value.Value);
		}
	}
}
