/*
 * Holds text-parser tokens, one per meta item, and persists them as Token children of a TextParser
 * XML element. The dictionary is the only state. IsEnabled and Summary come from its count, so
 * three tokens give "tokens: 3" and none give "disabled". DeepCopy and SetTokenCopy store clones,
 * and GetTokenCopy hands out a clone. Tokens and GetToken expose the stored instances, so changes
 * made through them alter this configuration directly.
 */
using System.Xml;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Config;
public class WGC_TextParser : WGC_ConfigBase<WGC_TextParser>
{
    /// <summary>
    /// Keyed by meta item, so each item has at most one token. A second assignment to the same key
    /// replaces the first.
    /// </summary>
    private readonly Dictionary<EW_MetaItem, WC_TextParserToken> _tokens = [];
    public bool IsEnabled => _tokens.Count > 0;
    public Dictionary<EW_MetaItem, WC_TextParserToken> Tokens => _tokens;

    public override string UID => nameof(WGC_TextParser);
    public override string ElementName => "TextParser";
    public override string Summary
    {
        get
        {
            if (!IsEnabled)
                return "disabled";
            return $"tokens: {_tokens.Count}";
        }
    }

    /// <summary>
    /// Empty: tokens are kept exactly as read or set.
    /// </summary>
    public override void EnsureConfig(object? refVal = null)
    {
    }

    public override void DeepCopy(WGC_TextParser source)
    {
        // Clearing first means keys absent from source do not survive the copy.
        Tokens.Clear();
        foreach (KeyValuePair<EW_MetaItem, WC_TextParserToken> item in source.Tokens)
        {
            Tokens[item.Key] = WC_TextParserToken.Clone(item.Value);
        }
    }
    /// <summary>
    /// An empty dictionary still writes an empty TextParser element, which reads back as zero
    /// tokens.
    /// </summary>
    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
        XmlNode? config = node.AddChildElement(ElementName);
        foreach (KeyValuePair<EW_MetaItem, WC_TextParserToken> item in Tokens)
        {
            XmlNode? config2 = config.AddChildElement("Token");
            config2.SetAttributeEnum("key", item.Key);
            config2.SetAttribute("startHint", item.Value.StartHint);
            config2.SetAttribute("endHint", item.Value.EndHint);
            config2.SetAttributeEnum("pattern", item.Value.Pattern);
            config2.SetAttribute("dateFormat", item.Value.DateFormat);
            config2.SetAttributeBool("findReverse", item.Value.FindReverse);
            config2.SetAttributeBool("multiBlock", item.Value.MultiBlock);
        }
    }
    /// <summary>
    /// Tokens are cleared only when the TextParser element exists. Otherwise the current tokens
    /// remain.
    /// </summary>
    public override void ReadFromXml(XmlNode node)
    {
        XmlNode? config = node.GetChildElement(ElementName);
        if (config != null)
        {
            Tokens.Clear();
            XmlNodeList? childElementList = config.GetChildElementList("Token");
            if (childElementList != null)
            {
                for (int i = 0; i < childElementList.Count; i++)
                {
                    XmlNode? xmlNode = childElementList[i];
                    if (xmlNode != null)
                    {
                        // Entries whose key reads as None are skipped. With duplicate keys, the
                        // later Token element wins.
                        EW_MetaItem eW_MetaItem = xmlNode.GetAttributeEnum("key", EW_MetaItem.None);
                        if (eW_MetaItem != EW_MetaItem.None)
                        {
                            Tokens[eW_MetaItem] = new WC_TextParserToken
                            {
                                StartHint = xmlNode.GetAttribute("startHint"),
                                EndHint = xmlNode.GetAttribute("endHint"),
                                Pattern = xmlNode.GetAttributeEnum("pattern", EW_TextPattern.Text),
                                DateFormat = xmlNode.GetAttribute("dateFormat"),
                                FindReverse = xmlNode.GetAttributeBool("findReverse"),
                                MultiBlock = xmlNode.GetAttributeBool("multiBlock")
                            };
                        }
                    }
                }
            }
        }
    }

    public void SetTokenCopy(EW_MetaItem type, WC_TextParserToken token)
    {
        Tokens[type] = WC_TextParserToken.Clone(token);
    }
    public WC_TextParserToken? GetToken(EW_MetaItem type)
    {
        if (!Tokens.TryGetValue(type, out var value))
            return null;
        return value;
    }
    public WC_TextParserToken? GetTokenCopy(EW_MetaItem type)
    {
        if (!Tokens.TryGetValue(type, out var value))
            return null;
        return WC_TextParserToken.Clone(value);
    }
}
