/*
 * Draws a rectangular object: the rectangle from WDR_Util.CalcObjectRect is filled with Brush,
 * outlined with Pen, and then the inherited WDR_ObjText drawing runs on top. Pen and Brush are
 * saved as child elements after the base attributes and are read back in the same order.
 */
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
  public class WDR_ObjBox : WDR_ObjText
  {
    public WDR_Pen Pen { get; set; } = new();
    public WDR_Brush Brush { get; set; } = new();

    public WDR_ObjBox() : base("Box") { }

    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
      base.WriteToXml(doc, node);

      node.WriteObject("Pen", Pen);
      node.WriteObject("Brush", Brush);
    }

    public override void ReadFromXml(XmlNode node)
    {
      base.ReadFromXml(node);

      node.ReadObject("Pen", Pen);
      node.ReadObject("Brush", Brush);
    }

    public override void OnDraw(Graphics g, float zoom, float ppmm)
    {
      if (!Visible || g == null) { return; }

      // ワールド座標に変換した矩形取得
      RectangleF rect = WDR_Util.CalcObjectRect(this, g, zoom, ppmm);

      // 背景塗りつぶし
      if (!Brush.IsTransparent)
      {
        // Native brushes and pens are created for each draw and disposed right after use; a
        // transparent Brush or Pen skips creation entirely.
        using (var brush = Brush.ToBrush())
        {
          g.FillRectangle(brush, rect);
        }
      }

      // 枠線
      if (!Pen.IsTransparent)
      {
        using (var pen = Pen.ToPen(g, ppmm))
        {
          g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }
      }

      // ベース要素描画
      base.OnDraw(g, zoom, ppmm);
    }
  }
}
