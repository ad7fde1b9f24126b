/*
 * Base for every drawable element: it holds the id, value id, coordinate unit and visibility, and
 * writes them as XML attributes. It refuses to read a node whose local name differs from the
 * element name given by the subclass constructor. Draw saves the Graphics state, converts the
 * optional offset into device units, lets OnTransform set up the transform and OnDraw paint, then
 * restores the state so one object's transform does not carry into the next.
 */
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
  // 描画オブジェクトのベース(非表示も含む)
  public abstract class WDR_Object : IW_XmlReadWrite
  {
    string _elementName;
    public string ElementName => _elementName;
    public int Id { get; set; }
    public int ValueId { get; set; }
    public GraphicsUnit Unit { get; set; }
    public bool Visible { get; set; }
    public abstract void OnDraw(Graphics g, float zoom, float ppmm);

    protected WDR_Object(string elementName)
    {
      _elementName = elementName;
      Unit = GraphicsUnit.Pixel;
      Visible = true;
    }

    public virtual void WriteToXml(XmlDocument doc, XmlNode node)
    {
      node.SetAttributeInt("id", Id);
      node.SetAttributeInt("valueId", ValueId);
      node.SetAttributeEnum("unit", Unit);
      node.SetAttributeBool("visible", Visible);
    }

    public virtual void ReadFromXml(XmlNode node)
    {
      // The check is case-sensitive: an object named Box rejects a <box> node.
      if (node.LocalName != ElementName)
      {
        throw new XmlException($"Expected <{ElementName}> element.");
      }

      Id = node.GetAttributeInt("id");
      ValueId = node.GetAttributeInt("valueId");
      Unit = node.GetAttributeEnum("unit", GraphicsUnit.Pixel);
      Visible = node.GetAttributeBool("visible", true);
    }

    // 描画
    public void Draw(Graphics g, float ppmm)
    {
      Draw(g, 1.0f, ppmm, null);
    }

    // 描画
    public void Draw(Graphics g, float zoom, float ppmm, PointF? offset = null)
    {
      if (!Visible) { return; }

      // The state is restored in finally even when drawing throws, since the exception is
      // swallowed.
      GraphicsState state = g.Save();
      try
      {
        float offsetX = offset.HasValue ? WDR_Util.ConvertUnitZoom(offset.Value.X, Unit, g, zoom, ppmm) : 0;
        float offsetY = offset.HasValue ? WDR_Util.ConvertUnitZoom(offset.Value.Y, Unit, g, zoom, ppmm) : 0;

        // 変形など
        OnTransform(g, zoom, ppmm, offsetX, offsetY);

        // 描画
        OnDraw(g, zoom, ppmm);
      }
      catch (Exception)
      {
      }
      finally
      {
        g.Restore(state);
      }
    }

    public virtual void OnTransform(Graphics g, float zoom, float ppmm, float offsetX, float offsetY)
    {
      g.TranslateTransform(offsetX, offsetY);
    }

    public virtual void SetValue(string value) { } // 値を設定する
  }
}
