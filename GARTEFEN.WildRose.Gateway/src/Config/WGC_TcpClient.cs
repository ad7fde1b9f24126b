/*
 * Holds the TCP client settings: server address, port and inactivity seconds, stored in one
 * TcpClient XML element. Summary joins address and port with '#'. An empty address with the
 * default port gives "#6001".
 */
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Config;
public class WGC_TcpClient : WGC_ConfigBase<WGC_TcpClient>
{
    public string ServerIP { get; set; } = string.Empty;
    public int ServerPort { get; set; } = 6001;
    public int InactivitySeconds { get; set; } = 5;

    public override string UID { get; } = "WGC_TcpClient";
    public override string ElementName { get; } = "TcpClient";
    public override string Summary => $"{ServerIP}#{ServerPort}";

    public override void EnsureConfig(object? refVal = null)
    {
        // Only InactivitySeconds goes to EnsureNumberDef, with bounds 1 and 600 and fallback 5.
        // ServerIP and ServerPort pass through as read.
        InactivitySeconds = WC_Func.EnsureNumberDef(InactivitySeconds, 1, 600, 5);
    }
    public override void DeepCopy(WGC_TcpClient source)
    {
        ServerIP = source.ServerIP;
        ServerPort = source.ServerPort;
        InactivitySeconds = source.InactivitySeconds;
    }
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        config.SetAttribute("value", ServerIP, nameof(ServerIP));
        config.SetAttributeInt("value", ServerPort, nameof(ServerPort));
        config.SetAttributeInt("value", InactivitySeconds, nameof(InactivitySeconds));
    }
    /// <summary>
    /// A missing element keeps the current values. The fallbacks 6001 and 5 match the initializers.
    /// </summary>
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        if (config != null)
        {
            ServerIP = config.GetAttribute("value", string.Empty, nameof(ServerIP));
            ServerPort = config.GetAttributeInt("value", 6001, nameof(ServerPort));
            InactivitySeconds = config.GetAttributeInt("value", 5, nameof(InactivitySeconds));
        }
    }
}
