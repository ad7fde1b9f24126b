/*
 * Base element with an id attribute and any number of nested extension elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARTEFEN.WildRose.CDA.Class;

public class CDA_Element : CDA_Base
{
    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlElement("extension")]
    public List<CDA_Extension> Extension { get; set; }
}
