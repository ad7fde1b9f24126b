/*
 * Maps an authoring device to XML for XmlSerializer. ClassCode and DeterminerCode are the strings
 * that get written, each with an ignored enum view. No child element is initialized, so each one
 * stays absent until it is assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_AuthoringDevice : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; }
    
    [XmlIgnore]
    public CDA_EntityClassDevice ClassCodeEnum
    {
        // Parses ClassCode with Device passed as the second argument. DeterminerCodeEnum below
        // works the same way with Instance.
        get => ClassCode.TryParseXmlEnumEx(CDA_EntityClassDevice.Device);
        set => ClassCode = value.ToXmlEnum();
    }
    
    [XmlAttribute("determinerCode")]
    public string DeterminerCode { get; set; }
    
    [XmlIgnore]
    public CDA_EntityDeterminer DeterminerCodeEnum
    {
        get => DeterminerCode.TryParseXmlEnumEx(CDA_EntityDeterminer.Instance);
        set => DeterminerCode = value.ToXmlEnum();
    }

    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    [XmlElement("code")]
    public CDA_CE Code { get; set; }

    [XmlElement("manufacturerModelName")]
    public CDA_SC ManufacturerModelName { get; set; }

    [XmlElement("softwareName")]
    public CDA_SC SoftwareName { get; set; }

    /// <summary>
    /// Each list entry becomes its own asMaintainedEntity element, with no wrapper element around
    /// them.
    /// </summary>
    [XmlElement("asMaintainedEntity")]
    public List<CDA_MaintainedEntity> AsMaintainedEntity { get; set; }
};
