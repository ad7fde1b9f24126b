/*
 * Contract to write state under a given node of an XmlDocument and read it back from a node.
 */
using System.Xml;

namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_XmlReadWrite
    {
        void WriteToXml(XmlDocument doc, XmlNode node);
        void ReadFromXml(XmlNode node);
    }
}
