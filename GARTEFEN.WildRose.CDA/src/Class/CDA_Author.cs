/*
 * Maps an author participation to XML for XmlSerializer. Three string attributes carry the codes
 * that get written, and each has an ignored enum view that parses and sets it. Time and
 * AssignedAuthor start as new instances, so every author is written with both elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Author : CDA_Base
{
    [XmlAttribute("nullFlavor")]
    public string NullFlavor { get; set; }
    
    [XmlIgnore]
    public CDA_NullFlavor? NullFlavorEnum
    {
        get => NullFlavor.TryParseXmlEnumNullable<CDA_NullFlavor>();
        // A null value clears NullFlavor, which drops the attribute from the output.
        set => NullFlavor = value?.ToXmlEnum();
    }
    
    [XmlAttribute("typeCode")]
    public string TypeCode { get; set; }
    
    [XmlIgnore]
    public CDA_ParticipationType TypeCodeEnum
    {
        get => TypeCode.TryParseXmlEnumEx(CDA_ParticipationType.Author);
        set => TypeCode = value.ToXmlEnum();
    }
    
    [XmlAttribute("contextControlCode")]
    public string ContextControlCode { get; set; }
    
    [XmlIgnore]
    public CDA_ContextControl ContextControlCodeEnum
    {
        // Parses ContextControlCode with Overridable passed as the second argument. The setter
        // always writes a value, so the attribute appears once this property is assigned.
        get => ContextControlCode.TryParseXmlEnumEx(CDA_ContextControl.Overridable);
        set => ContextControlCode = value.ToXmlEnum();
    }

    [XmlElement("realmCode")]
    public List<CDA_CS> RealmCode { get; set; }

    [XmlElement("typeId")]
    public CDA_II TypeId { get; set; }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("time")]
    public CDA_TS Time { get; set; } = new CDA_TS();

    [XmlElement("functionCode")]
    public CDA_CE FunctionCode { get; set; }

    [XmlElement("assignedAuthor")]
    public CDA_AssignedAuthor AssignedAuthor { get; set; } = new CDA_AssignedAuthor();
}
