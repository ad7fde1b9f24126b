/*
 * Outline settings with colour, width and dash style; a pen with zero alpha or a width of zero or
 * less counts as transparent, and the drawing objects skip it. ToPen builds a new GDI+ Pen on each
 * call, converting Width from pixels through WDR_Util.ConvertUnit for the target and ppmm, and the
 * caller disposes it.
 */
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Support
{
  public class WDR_Pen : IW_XmlReadWrite
  {
    public Color Color { get; set; } = Color.Black;
    public float Width { get; set; } = 1.0f;
    public DashStyle Style { get; set; } = DashStyle.Solid;
    public bool IsTransparent => Color.A == 0 || Width <= 0.0f;

    public WDR_Pen() { }
    public WDR_Pen(Color color, float width, DashStyle style = DashStyle.Solid)
    {
      Color = color;
      Width = width;
      Style = style;
    }

    public void Clear()
    {
      Color = Color.Black;
      Width = 1.0f;
      Style = DashStyle.Solid;
    }

    // DCに合わせたネイティブなPenを生成する
    public Pen ToPen(Graphics target, float ppmm)
    {
      float width1 = WDR_Util.ConvertUnit(Width, GraphicsUnit.Pixel, target, ppmm);
      return new Pen(Color, width1) { DashStyle = Style };
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
      node.SetAttributeColor("color", Color);
      node.SetAttributeFloat("width", Width);
      node.SetAttributeEnum("style", Style);
    }

    public void ReadFromXml(XmlNode node)
    {
      Clear();
      Color = node.GetAttributeColor("color", Color.Black);
      // The width fallback is 0, unlike Clear's 1, so a node read without a width value gives a
      // transparent pen.
      Width = node.GetAttributeFloat("width", 0f);
      Style = node.GetAttributeEnum("style", DashStyle.Solid);
    }
  }
}
