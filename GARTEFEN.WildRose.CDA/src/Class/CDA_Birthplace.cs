/*
 * Maps a birthplace role to XML for XmlSerializer, with ClassCodeEnum as an ignored enum view
 * parsed with Birthplace as the second argument.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GARTEFEN.WildRose.CDA.DataType;
using GARTEFEN.WildRose.CDA.Utility;
using GARTEFEN.WildRose.CDA.ValueSet;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Birthplace : CDA_Base
{
    [XmlAttribute("classCode")]
    public string ClassCode { get; set; }
    
    [XmlIgnore]
    public CDA_RoleClassPassive ClassCodeEnum
    {
        get => ClassCode.TryParseXmlEnumEx(CDA_RoleClassPassive.Birthplace);
        set => ClassCode = value.ToXmlEnum();
    }
    
    [XmlElement("templateId")]
    public List<CDA_II> TemplateId { get; set; }

    /// <summary>
    /// Initialized so that every birthplace is written with a place element.
    /// </summary>
    [XmlElement("place")]
    public CDA_Place Place { get; set; } = new CDA_Place();
}
