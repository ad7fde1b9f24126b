/*
 * Maps the custodian role element for XML: a class code attribute, optional template ids, and a
 * represented custodian organization that each new instance creates. The class code is stored as
 * raw text, and an enum view reads and writes that same string.
 */
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
	public class CDA_AssignedCustodian : CDA_Base
	{
		/// <summary>
		/// Attribute <xref href="classCode"/>
		/// </summary>
		[XmlAttribute("classCode")]
		public string ClassCode { get; set; }
		/// <summary>
		/// Attribute <xref href="classCode"/>
		/// </summary>
		[XmlIgnore]
		public CDA_RoleClassAssignedEntity ClassCodeEnum
		{
			// CDA_RoleClassAssignedEntity.AssignedEntity is passed as the fallback for the parse,
			// so the stored ClassCode text itself is not changed by reading.
			get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassAssignedEntity>(ClassCode, CDA_RoleClassAssignedEntity.AssignedEntity);
			set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
		}

		/// <summary>
		/// Element <xref href="templateId"/>
		/// </summary>
		[XmlElement("templateId")]
		public List<CDA_II> TemplateId { get; set; }
		/// <summary>
		/// Element <xref href="representedCustodianOrganization"/>
		/// </summary>
		[XmlElement("representedCustodianOrganization")]
		public CDA_CustodianOrganization RepresentedCustodianOrganization { get; set; } = new CDA_CustodianOrganization();
	}
}
