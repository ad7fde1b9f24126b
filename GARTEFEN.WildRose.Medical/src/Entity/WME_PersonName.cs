/*
 * Stores the five parts of a person's name and builds display strings from them, with GivenName
 * and FamilyName reading and writing FirstName and LastName. Each part is kept as an XML attribute
 * of the given node.
 */
using System.Xml;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

/// <summary>
/// 사람 이름
/// </summary>
public class WME_PersonName : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_PersonName>
{
    public string? FirstName { get; set; }
    public string? MiddleName { get; set; }
    public string? LastName { get; set; }
    public string? Prefix { get; set; }
    public string? Suffix { get; set; }

    // CDA compatibility aliases
    public string? GivenName
    {
        get => FirstName;
        set => FirstName = value;
    }

    public string? FamilyName
    {
        get => LastName;
        set => LastName = value;
    }

    /// <summary>
    /// Joins the non-empty parts with single spaces in the order prefix, first, middle, last,
    /// suffix. For example, Prefix Dr., FirstName A and LastName B give "Dr. A B", and a name whose
    /// parts are all null or empty gives an empty string.
    /// </summary>
    public string FullName
    {
        get
        {
            var parts = new List<string?> { Prefix, FirstName, MiddleName, LastName, Suffix };
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    /// <summary>
    /// Puts the last name before the first and drops the other parts, so the same example gives "B
    /// A".
    /// </summary>
    public string KoreanFullName
    {
        get
        {
            var parts = new List<string?> { LastName, FirstName };
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("firstName", FirstName);
        node.SetAttribute("middleName", MiddleName);
        node.SetAttribute("lastName", LastName);
        node.SetAttribute("prefix", Prefix);
        node.SetAttribute("suffix", Suffix);
    }

    public void ReadFromXml(XmlNode node)
    {
        FirstName = node.GetAttributeNullable("firstName");
        MiddleName = node.GetAttributeNullable("middleName");
        LastName = node.GetAttributeNullable("lastName");
        Prefix = node.GetAttributeNullable("prefix");
        Suffix = node.GetAttributeNullable("suffix");
    }

    public void Clear()
    {
        FirstName = null;
        MiddleName = null;
        LastName = null;
        Prefix = null;
        Suffix = null;
    }

    public void DeepCopy(WME_PersonName src)
    {
        FirstName = src.FirstName;
        MiddleName = src.MiddleName;
        LastName = src.LastName;
        Prefix = src.Prefix;
        Suffix = src.Suffix;
    }
}
