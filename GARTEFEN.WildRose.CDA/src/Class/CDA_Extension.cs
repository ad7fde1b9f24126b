/*
 * Extension element with a url attribute and a string value; it inherits the id and nested
 * extensions from its base.
 */
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Extension : CDA_Element
{
    [XmlElement("valueString")]
    public string ValueString { get; set; }

    [XmlAttribute("url")]
    public string Url { get; set; } = "";
};
