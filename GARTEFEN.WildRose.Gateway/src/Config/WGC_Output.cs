/*
 * Holds output settings, a folder path and six on/off flags, and keeps them in one Output XML
 * element. WriteToXml adds that element and stores each property in a "value" attribute tagged
 * with the property's name. ReadFromXml reads them back the same way. EnsureConfig sets the folder
 * from the current folder and the default output folder.
 */
using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.Windows.Utility;

namespace GARTEFEN.WildRose.Gateway.Config;
public class WGC_Output : WGC_ConfigBase<WGC_Output>
{
    public string OutputFolder { get; set; } = "";
    public bool CreateGARTEFEN { get; set; } = true;
    public bool CreateCDA { get; set; } = false;
    public bool CreateImage { get; set; } = true;
    public bool CreatePDF { get; set; } = false;
    public bool CreateDICOM { get; set; } = false;
    public bool SendToPACS { get; set; } = false;

    public override string UID { get; } = "WGC_Output";
    public override string ElementName { get; } = "Output";
    public override string Summary => OutputFolder;

    public override void EnsureConfig(object? refVal = null)
    {
        // The folder comes from EnsureString, given the current value and
        // WIN_Folder.GetDefaultOutputFolder(false).
        OutputFolder = WExtension.Ext_String.EnsureString(OutputFolder, WIN_Folder.GetDefaultOutputFolder(false));
    }
    /// <summary>
    /// All seven values are strings or bools, so after the copy no mutable object is shared with
    /// source.
    /// </summary>
    public override void DeepCopy(WGC_Output source)
    {
        OutputFolder = source.OutputFolder;
        CreateGARTEFEN = source.CreateGARTEFEN;
        CreateCDA = source.CreateCDA;
        CreateImage = source.CreateImage;
        CreatePDF = source.CreatePDF;
        CreateDICOM = source.CreateDICOM;
        SendToPACS = source.SendToPACS;
    }
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        config.SetAttribute("value", OutputFolder, nameof(OutputFolder));
        config.SetAttributeBool("value", CreateGARTEFEN, nameof(CreateGARTEFEN));
        config.SetAttributeBool("value", CreateCDA, nameof(CreateCDA));
        config.SetAttributeBool("value", CreateImage, nameof(CreateImage));
        config.SetAttributeBool("value", CreatePDF, nameof(CreatePDF));
        config.SetAttributeBool("value", CreateDICOM, nameof(CreateDICOM));
        config.SetAttributeBool("value", SendToPACS, nameof(SendToPACS));
    }
    /// <summary>
    /// A missing Output element leaves every property as it was. Each fallback passed below matches
    /// that property's initializer.
    /// </summary>
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        if (config != null)
        {
            OutputFolder = config.GetAttribute("value", "", nameof(OutputFolder));
            CreateGARTEFEN = config.GetAttributeBool("value", true, nameof(CreateGARTEFEN));
            CreateCDA = config.GetAttributeBool("value", false, nameof(CreateCDA));
            CreateImage = config.GetAttributeBool("value", true, nameof(CreateImage));
            CreatePDF = config.GetAttributeBool("value", false, nameof(CreatePDF));
            CreateDICOM = config.GetAttributeBool("value", false, nameof(CreateDICOM));
            SendToPACS = config.GetAttributeBool("value", false, nameof(SendToPACS));
        }
    }
}
