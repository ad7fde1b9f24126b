/*
 * Holds the TCP server settings, listening port and inactivity seconds, in one TcpServer XML
 * element. With the default port it is summarized as "Port#6001".
 */
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Config;
public class WGC_TcpServer : WGC_ConfigBase<WGC_TcpServer>
{
    public int ListenPort { get; set; } = 6001;
    public int InactivitySeconds { get; set; } = 5;

    public override string UID { get; } = "WGC_TcpServer";
    public override string ElementName { get; } = "TcpServer";
    public override string Summary => $"Port#{ListenPort}";

    public override void EnsureConfig(object? refVal = null)
    {
        // Only InactivitySeconds goes through EnsureNumberDef, with bounds 1 and 600 and fallback
        // 5. ListenPort is left as read.
        InactivitySeconds = WC_Func.EnsureNumberDef(InactivitySeconds, 1, 600, 5);
    }
    public override void DeepCopy(WGC_TcpServer source)
    {
        ListenPort = source.ListenPort;
        InactivitySeconds = source.InactivitySeconds;
    }
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        config.SetAttributeInt("value", ListenPort, nameof(ListenPort));
        config.SetAttributeInt("value", InactivitySeconds, nameof(InactivitySeconds));
    }
    /// <summary>
    /// If no TcpServer element exists, both values stay as they were. The fallbacks passed match
    /// the initializers.
    /// </summary>
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        if (config != null)
        {
            ListenPort = config.GetAttributeInt("value", 6001, nameof(ListenPort));
            InactivitySeconds = config.GetAttributeInt("value", 5, nameof(InactivitySeconds));
        }
    }
}
