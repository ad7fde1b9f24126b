/*
 * Adds a position, a size and a rotation in degrees to the base object. It exposes these also as
 * PointF, SizeF and RectangleF views and stores them as float attributes after the base
 * attributes. Reading normalizes the rotation into the range 0 to 360. OnTransform uses the
 * rotation to turn the drawing about the centre of the object rectangle, which is converted to
 * device units with the object's unit, zoom and ppmm.
 */
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
  // 2次元オブジェクトのベース
  public abstract class WDR_Object2D : WDR_Object
  {
    public float X { get; set; }
    public float Y { get; set; }
    public float Width { get; set; }
    public float Height { get; set; }
    public float Rotation { get; set; }

    public PointF Position
    {
      get { return new PointF(X, Y); }
      set
      {
        X = value.X; Y = value.Y;
      }
    }

    public SizeF Size
    {
      get { return new SizeF(Width, Height); }
      set { Width = value.Width; Height = value.Height; }
    }

    public RectangleF Bounds
    {
      get
      {
        return new RectangleF(X, Y, Width, Height);
      }
      set
      {
        X = value.X;
        Y = value.Y;
        Width = value.Width;
        Height = value.Height;
      }
    }

    protected WDR_Object2D(string elementName) : base(elementName) { }

    public override void WriteToXml(XmlDocument doc, XmlNode node)
    {
      base.WriteToXml(doc, node);

      node.SetAttributeFloat("x", X);
      node.SetAttributeFloat("y", Y);
      node.SetAttributeFloat("width", Width);
      node.SetAttributeFloat("height", Height);
      node.SetAttributeFloat("rotation", Rotation);
    }

    public override void ReadFromXml(XmlNode node)
    {
      base.ReadFromXml(node);

      X = node.GetAttributeFloat("x");
      Y = node.GetAttributeFloat("y");
      Width = node.GetAttributeFloat("width");
      Height = node.GetAttributeFloat("height");
      Rotation = node.GetAttributeFloat("rotation");

      // C# % keeps the sign of the dividend, so -90 stays -90 here and then becomes 270, while 450
      // becomes 90.
      Rotation %= 360.0f;
      if (Rotation < 0.0f)
      {
        Rotation += 360.0f;
      }
    }

    public override void OnTransform(Graphics g, float zoom, float ppmm, float offsetX, float offsetY)
    {
      // When the remainder by 360 is below 0.01 in magnitude, only the offset is applied and no
      // unit conversion is done.
      if (Math.Abs(Rotation % 360.0f) < 0.01f)
      {
        // 回転なしの場合の標準的な変形
        g.TranslateTransform(offsetX, offsetY);
      }
      else
      {
        // 回転ありの場合
        float x = WDR_Util.ConvertUnitZoom(X, Unit, g, zoom, ppmm);
        float y = WDR_Util.ConvertUnitZoom(Y, Unit, g, zoom, ppmm);

        // オブジェクト矩形の中心点
        float cx = x + WDR_Util.ConvertUnitZoom(Width / 2.0f, Unit, g, zoom, ppmm);
        float cy = y + WDR_Util.ConvertUnitZoom(Height / 2.0f, Unit, g, zoom, ppmm);

        // The transforms compose so that drawing is moved by minus the centre, rotated, then moved
        // to offset plus centre; with centre (50,30), a point at the centre lands at (50,30) plus
        // the offset and does not move under rotation.
        g.TranslateTransform(offsetX + cx, offsetY + cy);
        g.RotateTransform(Rotation);
        g.TranslateTransform(-cx, -cy);
      }
    }
  }
}
