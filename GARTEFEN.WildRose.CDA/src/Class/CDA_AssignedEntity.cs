/*
 * Maps an assigned-entity role to XML for XmlSerializer. ClassCode is the value that gets written,
 * and ClassCodeEnum is an ignored typed view over it. SetId, GetId and SetName keep Id to at most
 * one generated identifier and build or clear AssignedPerson.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_AssignedEntity : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; }

    /// <summary>
    /// The getter parses ClassCode with AssignedEntity passed as the second argument, and the
    /// setter writes the enum's XML form back.
    /// </summary>
    [XmlIgnore]
    public CDA_RoleClassAssignedEntity ClassCodeEnum
    {
        get => ClassCode.TryParseXmlEnumEx(CDA_RoleClassAssignedEntity.AssignedEntity);
        set => ClassCode = value.ToXmlEnum();
    }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("id")]
    public List<CDA_II> Id { get; set; } = new List<CDA_II>();
    
    [XmlElement("identifiedBy", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_IdentifiedBy> SdtcIdentifiedBy { get; set; }

    [XmlElement("code")]
    public CDA_CE Code { get; set; }

    [XmlElement("addr")]
    public List<CDA_AD> Addr { get; set; }

    [XmlElement("telecom")]
    public List<CDA_TEL> Telecom { get; set; }

    [XmlElement("assignedPerson")]
    public CDA_Person AssignedPerson { get; set; }

    [XmlElement("representedOrganization")]
    public CDA_Organization RepresentedOrganization { get; set; }

    /// <summary>
    /// Clears the list first, so earlier identifiers are dropped. A null or empty id leaves Id
    /// empty.
    /// </summary>
    public void SetId(string id)
    {
        Id.Clear();
        
        if (!string.IsNullOrEmpty(id))
            Id.Add(new CDA_II(CDAUtil_OID.GenerateRoot(CDA_OIDPart.OID_Doctor), id));
    }

    /// <summary>
    /// Reads only the first identifier, and returns null when Id is empty.
    /// </summary>
    public string GetId()
    {
        return Id.FirstOrDefault()?.Extension;
    }

    /// <summary>
    /// If both parts are empty, the person is removed. Otherwise a new person with a single name
    /// replaces the old one, and any other data the old one held is lost.
    /// </summary>
    public void SetName(string familyName, string givenName)
    {
        if (string.IsNullOrEmpty(familyName) && string.IsNullOrEmpty(givenName))
        {
            AssignedPerson = null;
            return;
        }
        
        CDA_PN name = new CDA_PN();
        name.SetName(familyName, givenName);

        CDA_Person person = new CDA_Person();
        person.Name = new List<CDA_PN>([name]);
        
        AssignedPerson = person;
    }
}
