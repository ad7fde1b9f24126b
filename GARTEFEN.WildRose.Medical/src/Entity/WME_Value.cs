/*
 * Holds a value and its unit as text, built implicitly from an int, double or string. It is stored
 * in XML as the value and unit attributes of a node and read back from them.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Medical.Entity;

public class WME_Value : IW_XmlReadWrite
{
    public string?  Value       { get; set; }
    public string?  Unit        { get; set; }

    public static implicit operator WME_Value(int val)      => new WME_Value { Value = val.ToString() };
    /// <summary>
    /// double.ToString uses the current culture, so the decimal separator follows it: 1.5 may
    /// become "1,5".
    /// </summary>
    public static implicit operator WME_Value(double val)   => new WME_Value { Value = val.ToString() };
    public static implicit operator WME_Value(string val)   => new WME_Value { Value = val };

    /// <summary>
    /// Stores the enum member's name as the unit text.
    /// </summary>
    public void SetUnit<T>(T unit) where T : struct, Enum => this.Unit = unit.ToString();

    public virtual void WriteToXml(System.Xml.XmlDocument doc, System.Xml.XmlNode node)
    {
        node.SetAttribute("value"       , this.Value);
        node.SetAttribute("unit"        , this.Unit);
    }

    public virtual void ReadFromXml(System.Xml.XmlNode node)
    {
        this.Value = node.GetAttributeNullable("value");
        this.Unit = node.GetAttributeNullable("unit");
    }
}
