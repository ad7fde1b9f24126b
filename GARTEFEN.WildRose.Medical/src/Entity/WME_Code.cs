using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

//
// <Prescription code="..." name="..."/>
//
/// <summary>
/// A code with its display name (department, room, prescription, code tables).
/// </summary>
public class WME_Code : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Code>
{
    public string? Code { get; set; }
    public string? Name { get; set; }

    public WME_Code()
    {
    }

    public WME_Code(string? code, string? name)
    {
        Code = code;
        Name = name;
    }

    /// <summary>
    /// Exact, case-sensitive comparison with the code; a null or empty code never matches.
    /// </summary>
    public bool IsCodeEqual(string? code)
    {
        return !string.IsNullOrEmpty(code) && Code == code;
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("code", Code);
        node.SetAttribute("name", Name);
    }

    public void ReadFromXml(XmlNode node)
    {
        Code = node.GetAttributeNullable("code");
        Name = node.GetAttributeNullable("name");
    }

    public void Clear()
    {
        Code = null;
        Name = null;
    }

    public void DeepCopy(WME_Code src)
    {
        Code = src.Code;
        Name = src.Name;
    }
}
