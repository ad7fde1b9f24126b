/*
 * Font description in points, held as name, size and style. It is turned into a GDI+ Font by
 * converting the point size to device pixels for the given zoom and ppmm. DefaultFont is one
 * shared, replaceable instance.
 */
using System.Drawing;
using System.Xml;

using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Drawing.Support
{
  public class WDR_Font : IW_XmlReadWrite
  {
    static WDR_Font _DefaultFont = new WDR_Font();
    public static WDR_Font DefaultFont
    {
      get { return _DefaultFont; }
      set { _DefaultFont = value; }
    }
    public string Name { get; set; } = "Arial";
    public float Size { get; set; } = 10f;
    public FontStyle Style { get; set; } = FontStyle.Regular;

    public void Clear()
    {
      Name = "Arial";
      Size = 10f;
      Style = FontStyle.Regular;
    }

    // ポイントからフォントを作る
    public Font ToFont(Graphics target, float zoom, float ppmm)
    {
      float emSize = Utility.WDR_Util.ConvertUnitZoom(Size, GraphicsUnit.Point, target, zoom, ppmm);
      return new Font(Name, emSize, Style, GraphicsUnit.Pixel); // DCの単位はピクセルになる
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
      node.SetAttribute("name", Name);
      node.SetAttributeFloat("size", Size);
      node.SetAttributeEnum("style", Style);
    }

    public void ReadFromXml(XmlNode node)
    {
      // The fallbacks passed below (null name, size 0) differ from the values Clear has just set.
      Clear();
      Name = node.GetAttribute("name", null);
      Size = node.GetAttributeFloat("size", 0);
      Style = node.GetAttributeEnum("style", FontStyle.Regular);
    }
  }
}
