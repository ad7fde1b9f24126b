using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

/// <summary>
/// HL7 v3 CDA Person Class
/// </summary>
public class CDA_Person : CDA_Base
{
    /// <summary>
    /// HL7 v3 XML element classCode
    /// </summary>
    [XmlAttribute("classCode")]
    public string? ClassCode { get; set; }

    /// <summary>
    /// The content of the ClassCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_EntityClassLivingSubject ClassCodeEnum
    {
        // A missing or unknown classCode reads as Person; the underlying string is not changed by
        // reading.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(ClassCode, ValueSet.CDA_EntityClassLivingSubject.Person); }
        set { ClassCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element determinerCode
    /// </summary>
    [XmlAttribute("determinerCode")]
    public string? DeterminerCode { get; set; }

    /// <summary>
    /// The content of the DeterminerCode attribute.
    /// </summary>
    [XmlIgnore]
    public ValueSet.CDA_EntityDeterminer DeterminerCodeEnum
    {
        // Absent determinerCode reads as Instance without adding the attribute to the output.
        get { return CDAUtil_Enum.TryParseXmlEnumEx(DeterminerCode, ValueSet.CDA_EntityDeterminer.Instance); }
        set { DeterminerCode = CDAUtil_Enum.ToXmlEnum(value); }
    }

    /// <summary>
    /// HL7 v3 XML element templateId
    /// </summary>
    [XmlElement("templateId")]
    public List<CDA_II>? TemplateId { get; set; }

    /// <summary>
    /// HL7 v3 XML element name
    /// </summary>
    [XmlElement("name")]
    public List<CDA_PN>? Name { get; set; }

    /// <summary>
    /// HL7 v3 XML element sdtcAsPatientRelationship
    /// </summary>
    [XmlElement("asPatientRelationship", Namespace = "urn:hl7-org:sdtc")]
    public List<CDA_CE>? SdtcAsPatientRelationship { get; set; }

    /// <summary>
    /// Set the content of the Name.
    /// </summary>
    /// <param name="familyName">Family name.</param>
    /// <param name="givenName">Given name.</param>
    public void SetName(string? familyName, string? givenName)
    {
        // Both names null means no name at all, so the list is cleared and no name element is
        // written.
        if (familyName == null && givenName == null)
        {
            this.Name = null;
        }
        else
        {
            // Only one part may be null here; CDA_PN.SetName receives it as given.
            CDA_PN pn = new CDA_PN();
            pn.SetName(familyName, givenName);
            // Replaces any existing names with a single entry rather than appending.
            this.Name = new List<CDA_PN> { pn };
        }
    }
}
