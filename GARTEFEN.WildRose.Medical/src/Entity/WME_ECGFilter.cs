/*
 * Holds five optional filter settings as plain strings and maps them to and from attributes of a
 * Filter element. ReadFromXml fills every property through nullable getters, and Clear sets every
 * property back to null. DeepCopy copies the string references, which gives an independent copy
 * because strings are immutable.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Xml;

namespace GARTEFEN.WildRose.Medical.Entity;

//
// <Filter highPass="" lowPass="" ac="" muscle="" baseLine=""/>
//
public class WME_ECGFilter : IW_XmlReadWrite, IW_ClearAndDeepCopy<WME_ECGFilter>
{
    public string? HighPass { get; set; } = null;
    public string? LowPass { get; set; } = null;
    public string? AC { get; set; } = null;
    public string? Muscle { get; set; } = null;
    public string? BaseLine { get; set; } = null;

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttribute("highPass", HighPass);
        node.SetAttribute("lowPass", LowPass);
        node.SetAttribute("ac", AC);
        node.SetAttribute("muscle", Muscle);
        node.SetAttribute("baseLine", BaseLine);
    }
    public void ReadFromXml(XmlNode node)
    {
        HighPass = node.GetAttributeNullable("highPass");
        LowPass = node.GetAttributeNullable("lowPass");
        AC = node.GetAttributeNullable("ac");
        Muscle = node.GetAttributeNullable("muscle");
        BaseLine = node.GetAttributeNullable("baseLine");
    }
    public void Clear()
    {
        HighPass = null;
        LowPass = null;
        AC = null;
        Muscle = null;
        BaseLine = null;
    }
    public void DeepCopy(WME_ECGFilter src)
    {
        HighPass = src.HighPass;
        LowPass = src.LowPass;
        AC = src.AC;
        Muscle = src.Muscle;
        BaseLine = src.BaseLine;
    }
}
