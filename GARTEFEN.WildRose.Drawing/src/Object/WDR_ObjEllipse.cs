/*
 * Ellipse counterpart of the box object: the same Pen and Brush persistence and the same draw
 * order (fill, then outline, then inherited text), with the rectangle from WDR_Util.CalcObjectRect
 * used as the ellipse's bounding box.
 */
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
  public class WDR_ObjEllipse : WDR_ObjText
  {
    public WDR_Pen Pen { get; set; } = new();
    public WDR_Brush Brush { get; set; } = new();

    public WDR_ObjEllipse() : base("Ellipse") { }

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
      // Returns before any rectangle or GDI+ resource is made when the object is hidden or no
      // Graphics is given.
      if (!Visible || g == null) { return; }

      // ワールド座標に変換した矩形取得
      RectangleF rect = WDR_Util.CalcObjectRect(this, g, zoom, ppmm);

      // 背景塗りつぶし
      if (!Brush.IsTransparent)
      {
        using (var brush = Brush.ToBrush())
        {
          g.FillEllipse(brush, rect);
        }
      }

      // 枠線
      if (!Pen.IsTransparent)
      {
        using (var pen = Pen.ToPen(g, ppmm))
        {
          g.DrawEllipse(pen, rect);
        }
      }

      // ベース要素描画
      base.OnDraw(g, zoom, ppmm);
    }
  }
}
