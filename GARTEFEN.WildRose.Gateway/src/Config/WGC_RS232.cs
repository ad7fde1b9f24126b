/*
 * Holds the serial-line settings and moves them to and from one XML element named by ElementName.
 * WriteToXml writes all six settings. ReadFromXml reads them back under the same property names,
 * using the same defaults as the property initializers. DeepCopy copies the same six values from
 * another instance. Neither read nor copy clamps anything, so EnsureConfig has to run afterwards
 * to bring ComPort and InactivitySeconds into range.
 */
using System.IO.Ports;
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Config;
/// <summary>
/// Serial-line settings; COM port and inactivity timeout are clamped in EnsureConfig, baud rate,
/// data bits, stop bits and parity are not.
/// </summary>
public class WGC_RS232 : WGC_ConfigBase<WGC_RS232>
{
    public int ComPort { get; set; } = 1;
    public int BaudRate { get; set; } = 19200;
    public int DataBits { get; set; } = 8;
    public StopBits StopBits { get; set; } = StopBits.One;
    /// <summary>
    /// With no initializer this starts at the enum's zero value, Parity.None, which matches the
    /// fallback in ReadFromXml.
    /// </summary>
    public Parity Parity { get; set; }
    public int InactivitySeconds { get; set; } = 5;

    public override string UID { get; } = "WGC_RS232";
    public override string ElementName { get; } = "RS232";
    /// <summary>
    /// For example COM3 at 9600 baud shows as "COM3|9600".
    /// </summary>
    public override string Summary => $"COM{ComPort}|{BaudRate}";

    /// <summary>
    /// ComPort outside 1..255 becomes 1, InactivitySeconds outside 1..600 becomes 5.
    /// </summary>
    public override void EnsureConfig(object? refVal = null)
    {
        // For example, ComPort 300 becomes 1 and InactivitySeconds 0 becomes 5, while BaudRate 0
        // passes through unchanged.
        ComPort = WC_Func.EnsureNumberDef(ComPort, 1, 255, 1);
        InactivitySeconds = WC_Func.EnsureNumberDef(InactivitySeconds, 1, 600, 5);
    }
    public override void DeepCopy(WGC_RS232 source)
    {
        ComPort = source.ComPort;
        BaudRate = source.BaudRate;
        DataBits = source.DataBits;
        StopBits = source.StopBits;
        Parity = source.Parity;
        InactivitySeconds = source.InactivitySeconds;
    }
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        // Every write uses the attribute name "value" and differs only in the property name
        // passed, so ReadFromXml must pass the same names to find each setting.
        config.SetAttributeInt("value", ComPort, nameof(ComPort));
        config.SetAttributeInt("value", BaudRate, nameof(BaudRate));
        config.SetAttributeInt("value", DataBits, nameof(DataBits));
        config.SetAttributeEnum("value", StopBits, nameof(StopBits));
        config.SetAttributeEnum("value", Parity, nameof(Parity));
        config.SetAttributeInt("value", InactivitySeconds, nameof(InactivitySeconds));
    }
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        // If the element is missing, every current value is kept.
        if (config != null)
        {
            ComPort = config.GetAttributeInt("value", 1, nameof(ComPort));
            BaudRate = config.GetAttributeInt("value", 19200, nameof(BaudRate));
            DataBits = config.GetAttributeInt("value", 8, nameof(DataBits));
            StopBits = config.GetAttributeEnum("value", StopBits.One, nameof(StopBits));
            Parity = config.GetAttributeEnum("value", Parity.None, nameof(Parity));
            InactivitySeconds = config.GetAttributeInt("value", 5, nameof(InactivitySeconds));
        }
    }
}
