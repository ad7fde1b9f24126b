using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.DataType
{
	/// <summary>
	/// Represents a name part of a person name, organization name, etc.
	/// </summary>
	public class CDA_ENXP : CDA_ST
	{
		/// <summary>
		/// Parameterless constructor needed for XML deserialization.
		/// </summary>
		public CDA_ENXP() { }
		public CDA_ENXP(string entityName, CDA_EntityNamePartType? partType = null)
		: base(entityName)
		{
			// Goes through the enum setter so that PartType holds the XML spelling.
			PartTypeEnum = partType;
		}

		/// <summary>
		/// Attribute <xref href="partType"/>
		/// </summary>
		[XmlAttribute("partType")]
		public string PartType { get; set; }
		/// <summary>
		/// Attribute <xref href="partType"/>
		/// </summary>
		[XmlIgnore]
		public CDA_EntityNamePartType? PartTypeEnum
		{
			// Null when partType is absent or not a known name part type.
			get => CDAUtil_Enum.TryParseXmlEnumNullable<CDA_EntityNamePartType>(PartType);
			set => PartType = value is null ? null : CDAUtil_Enum.ToXmlEnum<CDA_EntityNamePartType>(value.Value);
		}

		/// <summary>
		/// Attribute <xref href="qualifier"/>
		/// </summary>
		[XmlAttribute("qualifier")]
		public string Qualifier { get; set; }
		/// <summary>
		/// Attribute <xref href="qualifier"/>
		/// </summary>
		[XmlIgnore]
		public List<CDA_EntityNamePartQualifier> QualifierList
		{
			// A new list is parsed from the text on every read; adding to it does not change
			// Qualifier.
			get => CDAUtil_Enum.GetEnumList<CDA_EntityNamePartQualifier>(Qualifier);
			// Assign a whole list to update the attribute.
			set => Qualifier = CDAUtil_Enum.ToEnumListString(value);
		}
	}
}
