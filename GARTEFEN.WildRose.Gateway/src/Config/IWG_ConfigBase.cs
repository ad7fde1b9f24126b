/*
 * Contract for a configuration section: an identity, an XML element name, summary text, XML read
 * and write, and an EnsureConfig step that takes an optional reference value.
 */
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Gateway.Config;
public interface IWG_ConfigBase : IW_XmlReadWrite
{
    string UID { get; }
    string ElementName { get; }
    string Summary { get; }

    void EnsureConfig(object? refVal = null);
}
