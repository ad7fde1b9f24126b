/*
 * Holds a person's identifier, role and contact text together with a WME_PersonName. The three
 * strings travel as the id, role and contact attributes of the given node, and the name goes in a
 * child element called Name. Clear and DeepCopy keep the same name object and change only its
 * contents.
 */
using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

/// <summary>
/// 통합 사람 엔터티 (환자, 의사, 기관 담당자, 예비 보호자 등)
/// role 속성으로 구분된다.
/// </summary>
public class WME_Person : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_Person>
{
    public string? Id { get; set; }

    public WME_PersonName Name { get; set; } = new WME_PersonName();

    public string? Role { get; set; }

    public string? Contact { get; set; }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("id", Id);
        node.SetAttribute("role", Role);
        node.SetAttribute("contact", Contact);

        node.WriteObject("Name", Name);
    }

    public void ReadFromXml(XmlNode node)
    {
        Id = node.GetAttributeNullable("id");
        Role = node.GetAttributeNullable("role");
        Contact = node.GetAttributeNullable("contact");

        node.ReadObject("Name", Name);
    }

    public void Clear()
    {
        Id = null;
        Name.Clear();
        Role = null;
        Contact = null;
    }

    /// <summary>
    /// Copying the string references is enough here because strings are immutable.
    /// </summary>
    public void DeepCopy(WME_Person src)
    {
        Id = src.Id;
        Name.DeepCopy(src.Name);
        Role = src.Role;
        Contact = src.Contact;
    }
}
