using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Support
{
    /// <summary>
    /// Fill settings; only a solid brush fills, any other type counts as no fill (as in the PDF
    /// writer). The default is no fill.
    /// </summary>
    public class WDR_Brush : IW_XmlReadWrite
    {
        public EW_BrushType Type { get; set; } = EW_BrushType.Transparent;
        public Color ForeColor { get; set; } = Color.White;

        public bool IsTransparent => Type != EW_BrushType.Solid || ForeColor.A == 0;

        public Brush ToBrush()
        {
            return new SolidBrush(ForeColor);
        }

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeEnum("type", Type);
            node.SetAttributeColor("foreColor", ForeColor);
        }

        public void ReadFromXml(XmlNode node)
        {
            Type = node.GetAttributeEnum("type", EW_BrushType.Transparent);
            ForeColor = node.GetAttributeColor("foreColor", Color.White);
        }
    }
}
