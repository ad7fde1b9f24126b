/*
 * A page holds its size, unit, background color and an ordered list of drawing objects, and can
 * read and write them as XML, fill object values and draw them. Width, Height and any drawing
 * offset are given in Unit and are converted to device coordinates using zoom and pixels per
 * millimetre. Draw clips to the page, paints the background and then draws the visible objects in
 * list order, so later objects paint over earlier ones. RenderToBitmap sizes a bitmap from the
 * page dimensions and calls Draw at zoom 1.
 */
using System.Collections.Generic;
using System.Drawing;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WConst;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Container;

/// <summary>A page contains multiple objects</summary>
public class WDR_Page : IW_XmlReadWrite
{
    /// <summary>
    /// These are reserved ValueId numbers. MinValueId shares the value 90001 with PageNo, and
    /// RefreshData compares only against PageNo, filling it with the page number instead of a
    /// data-source value.
    /// </summary>
    public enum ValueIDs
    {
        MinValueId = 90001,

        PageNo = 90001,
    }

    #region Page setting props
    public float Width { get; set; } = CW_Drawing.PageSize_A4.Width;
    public float Height { get; set; } = CW_Drawing.PageSize_A4.Height;
    /// <summary>
    /// Size is computed from Width and Height; setting it replaces both values.
    /// </summary>
    public SizeF Size
    {
        get { return new SizeF(Width, Height); }
        set { Width = value.Width; Height = value.Height; }
    }
    public GraphicsUnit Unit { get; set; } = GraphicsUnit.Millimeter;
    public Color BackColor { get; set; } = Color.White;
    /// <summary>
    /// The list order is both the drawing order and the order of object elements in the XML.
    /// </summary>
    public List<WDR_Object> Objects { get; } = [];
    #endregion

    #region Read/Write page
    public virtual void WriteToXml(XmlDocument doc, XmlNode node)
    {
        node.SetAttributeFloat("width", Width);
        node.SetAttributeFloat("height", Height);
        node.SetAttributeEnum("unit", Unit);
        node.SetAttributeColor("backColor", BackColor);

        // <Objects>
        var objsNode = doc.CreateElement("Objects");
        node.AppendChild(objsNode);

        foreach (var obj in Objects)
        {
            // Each element takes its name from obj.ElementName, and ReadFromXml passes that name
            // to WDR_ObjectFactory.Create, so the name must be registered for the page to load
            // again.
            var objNode = doc.CreateElement(obj.ElementName);
            objsNode.AppendChild(objNode);
            obj.WriteToXml(doc, objNode);
        }
    }

    public virtual void ReadFromXml(XmlNode node)
    {
        // Objects are cleared before the element check, so reading the wrong element leaves the
        // page with no objects and then throws.
        Objects.Clear();

        if (node.LocalName != "Page")
        {
            throw new XmlException("Expected <Page> element.");
        }

        Width = node.GetAttributeFloat("width");
        Height = node.GetAttributeFloat("height");
        Unit = node.GetAttributeEnum("unit", GraphicsUnit.Millimeter);
        BackColor = node.GetAttributeColor("backColor", Color.White);

        var objsNode = node.SelectSingleNode("Objects");
        if (objsNode == null)
        {
            return;
        }

        foreach (XmlNode objNode in objsNode.ChildNodes)
        {
            if (objNode.NodeType != XmlNodeType.Element)
            {
                continue;
            }

            var xmlName = objNode.LocalName;
            // A single unknown element aborts the whole load; only non-element children are
            // skipped.
            var obj = WDR_ObjectFactory.Create(xmlName)
                ?? throw new XmlException("Unknown drawing object element: <" + xmlName + ">");

            obj.ReadFromXml(objNode);
            Objects.Add(obj);
        }
    }

    #endregion

    #region Update sample data

    /// <summary>
    /// A ValueId of 0 means the object is not bound, and it is left unchanged. For an object bound
    /// to PageNo, a pageIdx of 3 sets its value to "3".
    /// </summary>
    public virtual void RefreshData(WDR_DataSource data, int pageIdx)
    {
        foreach (var obj in Objects)
        {
            // No valueId
            if (obj.ValueId == 0)
            {
                continue;
            }

            // Update pageNo
            if (obj.ValueId == (int)ValueIDs.PageNo)
            {
                obj.SetValue(pageIdx.ToString());
                continue;
            }

            // Other ValueId
            OnRefreshObjectData(obj, data);
        }
    }

    /// <summary>
    /// This is the override point for bound objects; by default the value from data.GetValue is
    /// passed straight to SetValue.
    /// </summary>
    protected virtual void OnRefreshObjectData(WDR_Object obj, WDR_DataSource data)
    {
        var value = data.GetValue(obj.ValueId);
        obj.SetValue(value);
    }
    #endregion

    #region Draw page

    public void Draw(Graphics g, float zoom, float ppmm, PointF? offset = null)
    {
        using var mem = new WDR_MemGraphics(g, true);

        // Apply page offset
        if (offset.HasValue)
        {
            // The offset is converted from Unit, like the page size, and applied as a translation,
            // so objects are drawn without an offset of their own.
            var x = offset.Value.X.ConvertUnitZoom(Unit, g, zoom, ppmm);
            var y = offset.Value.Y.ConvertUnitZoom(Unit, g, zoom, ppmm);
            mem.Graphics.TranslateTransform(x, y);
        }

        // Set clipping to page area
        RectangleF pgRect = new(0f, 0f, Width, Height);
        var pageRect = pgRect.ConvertRect(Unit, g, zoom, ppmm);
        // The clip is set after the translation, so it moves with the offset; any part of an
        // object beyond the page edge is cut off.
        mem.Graphics.SetClip(pageRect);

        // Draw background
        if (BackColor.A > 0)
        {
            var pageW = Width.ConvertUnitZoom(Unit, g, zoom, ppmm);
            var pageH = Height.ConvertUnitZoom(Unit, g, zoom, ppmm);

            using var bkBrush = new SolidBrush(BackColor);
            mem.Graphics.FillRectangle(bkBrush, 0f, 0f, pageW, pageH);
        }

        // Draw each object in sequence
        foreach (var obj in Objects)
        {
            // An exception from one object is swallowed so that the remaining objects are still
            // drawn.
            try
            {
                if (obj.Visible)
                {
                    obj.Draw(mem.Graphics, zoom, ppmm);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Render to bitmap on a white background.
    /// </summary>
    /// <param name="ppmm">Pixel per mm, default 4</param>
    public Bitmap RenderToBitmap(float ppmm = 4)
    {
        // Pixel sizes are truncated to int; for example, a Width of 210 millimetres at ppmm 4
        // gives 840 pixels. A size that truncates to 0 makes the Bitmap constructor throw
        // ArgumentException.
        int pageW = (int)Width.ConvertUnit(Unit, GraphicsUnit.Pixel, ppmm);
        int pageH = (int)Height.ConvertUnit(Unit, GraphicsUnit.Pixel, ppmm);

        var cv = new Bitmap(pageW, pageH);
        using var g = Graphics.FromImage(cv);
        // The bitmap is cleared to white whatever BackColor is, then drawn at zoom 1 with no
        // offset; the caller owns and must dispose the result.
        g.Clear(Color.White);
        g.PageUnit = GraphicsUnit.Pixel;

        Draw(g, zoom: 1, ppmm);
        return cv;
    }

    public void SaveAsImage(string outputPath, EW_ImageFormat imageFormat, long quality = 80, float pixelsPerMM = 4)
    {
        // Render bitmap
        using var cv = RenderToBitmap(pixelsPerMM);
        // Save as other image format
        cv.BitmapAsImage(outputPath, imageFormat, quality);
    }
    #endregion
}
