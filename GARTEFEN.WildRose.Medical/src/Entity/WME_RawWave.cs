/*
 * Keeps a named wave data string. The name is written as the node's name attribute and the data as
 * the text of a WaveData child element, and both are read back from the same places.
 */
using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

public class WME_RawWave : IW_XmlReadWrite
{
    public string? Name { get; set; }
    public string? WaveData { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("name", Name);
        node.SetChildElement("WaveData", WaveData);
    }

    public void ReadFromXml(XmlNode node)
    {
        Name = node.GetAttributeNullable("name");
        WaveData = node.GetChildElementTextNullable("WaveData");
    }
}
