using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class
{
	public class CDA_AssignedAuthor : CDA_Base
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
			// Falls back to AssignedEntity when classCode is missing or unknown.
			get => CDAUtil_Enum.TryParseXmlEnumEx<CDA_RoleClassAssignedEntity>(ClassCode, CDA_RoleClassAssignedEntity.AssignedEntity);
			set => ClassCode = CDAUtil_Enum.ToXmlEnum(value);
		}

		/// <summary>
		/// Element <xref href="id"/>
		/// </summary>
		[XmlElement("id")]
		public List<CDA_II> Id { get; set; } = new List<CDA_II>();
		/// <summary>
		/// Element <xref href="templateId"/>
		/// </summary>
		[XmlElement("templateId")]
		public List<CDA_II> TemplateId { get; set; }
		/// <summary>
		/// Element <xref href="identifiedBy"/>
		/// </summary>
		[XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
		public List<CDA_IdentifiedBy> SdtcIdentifiedBy { get; set; }
		/// <summary>
		/// Element <xref href="code"/>
		/// </summary>
		[XmlElement("code")]
		public CDA_CE Code { get; set; }
		/// <summary>
		/// Element <xref href="addr"/>
		/// </summary>
		[XmlElement("addr")]
		public List<CDA_AD> Addr { get; set; }
		/// <summary>
		/// Element <xref href="telecom"/>
		/// </summary>
		[XmlElement("telecom")]
		public List<CDA_TEL> Telecom { get; set; }
		/// <summary>
		/// Element <xref href="assignedPerson"/>
		/// </summary>
		[XmlElement("assignedPerson")]
		public CDA_Person AssignedPerson { get; set; }
		/// <summary>
		/// Element <xref href="assignedAuthoringDevice"/>
		/// </summary>
		[XmlElement("assignedAuthoringDevice")]
		public CDA_AuthoringDevice AssignedAuthoringDevice { get; set; }
		/// <summary>
		/// Element <xref href="representedOrganization"/>
		/// </summary>
		[XmlElement("representedOrganization")]
		public CDA_Organization RepresentedOrganization { get; set; }

		/// <summary>
		/// Replaces all ids with one under the generated author root; depends on Id not being null,
		/// and it starts as an empty list.
		/// </summary>
		public void SetId(string id)
		{
			Id.Clear();
			Id.Add(new CDA_II(CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Author), id));
		}
		/// <summary>
		/// Null when there is no id; only the extension of the first id is returned, and the root
		/// is ignored.
		/// </summary>
		public string GetId() => Id.FirstOrDefault()?.Extension;
	}
}
