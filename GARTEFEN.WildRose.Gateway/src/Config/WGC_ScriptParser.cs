/*
 * Holds the script parser settings: a script path, a filter and an encryption flag. Only
 * ScriptPath goes through XML. DeepCopy copies ScriptFilter and ScriptEncryption, but they are
 * neither written nor read.
 */
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Config;
public class WGC_ScriptParser : WGC_ConfigBase<WGC_ScriptParser>
{
    public string ScriptPath { get; set; } = string.Empty;
    public string ScriptFilter { get; set; } = string.Empty;
    public bool ScriptEncryption { get; set; } = false;

    public override string UID { get; } = "WGC_ScriptParser";
    public override string ElementName { get; } = "ScriptParser";
    public override string Summary => WC_Func.ExtractFileName(ScriptPath, true);

    /// <summary>
    /// Clears the path when no file exists there. An empty path also fails File.Exists, so it stays
    /// empty.
    /// </summary>
    public override void EnsureConfig(object? refVal = null)
    {
        if (!File.Exists(ScriptPath))
            ScriptPath = "";
    }
    public override void DeepCopy(WGC_ScriptParser source)
    {
        ScriptPath = source.ScriptPath;
        ScriptFilter = source.ScriptFilter;
        ScriptEncryption = source.ScriptEncryption;
    }
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        config.SetAttribute("value", ScriptPath, nameof(ScriptPath));
    }
    /// <summary>
    /// Without a ScriptParser element the current path is kept.
    /// </summary>
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        if (config != null)
        {
            ScriptPath = config.GetAttribute("value", "", nameof(ScriptPath));
        }
    }
}
