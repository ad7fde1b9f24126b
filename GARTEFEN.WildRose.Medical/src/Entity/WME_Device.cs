/*
 * Holds the device a study ran on. Vendor and model are written as attributes and the code as a
 * child element. Clear and DeepCopy change the existing Code in place.
 */
using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

//
// <TestDevice vendor="..." model="...">
//   <Code code="..." name="..."/>
// </TestDevice>
//
/// <summary>
/// The device a study was performed on.
/// </summary>
public class WME_Device : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Device>
{
    public WME_Code Code { get; set; } = new WME_Code();
    public string? Vendor { get; set; }
    public string? Model { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("vendor", Vendor);
        node.SetAttribute("model", Model);
        node.WriteObject("Code", Code);
    }

    public void ReadFromXml(XmlNode node)
    {
        Vendor = node.GetAttributeNullable("vendor");
        Model = node.GetAttributeNullable("model");
        // The existing Code object is filled in place rather than replaced.
        node.ReadObject("Code", Code);
    }

    public void Clear()
    {
        Code.Clear();
        Vendor = null;
        Model = null;
    }

    public void DeepCopy(WME_Device src)
    {
        // Only the values are copied, not the reference, so the two devices never share one Code
        // object.
        Code.DeepCopy(src.Code);
        Vendor = src.Vendor;
        Model = src.Model;
    }
}
