/*
 * Draws an open line through points kept in the object's own unit; XML holds one Pen element and
 * one Point child per point, and points become device coordinates only when drawn.
 */
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>
    /// Open line through its points (at least two), with no fill; Polygon closes and fills it.
    /// </summary>
    public class WDR_ObjPolyline : WDR_Object
    {
        public WDR_Pen Pen { get; set; } = new WDR_Pen();
        public List<PointF> Points { get; } = [];

        public WDR_ObjPolyline() : base("Polyline") { }
        protected WDR_ObjPolyline(string elementName) : base(elementName) { }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.WriteObject("Pen", Pen);
            // Point elements are written in list order, which is the order the line is drawn in.
            foreach (var pt in Points)
            {
                var ptNode = doc.CreateElement("Point");
                node.AppendChild(ptNode);
                ptNode.SetAttributeFloat("x", pt.X);
                ptNode.SetAttributeFloat("y", pt.Y);
            }
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            node.ReadObject("Pen", Pen);
            // Clearing first makes a read replace the points instead of appending to them.
            Points.Clear();
            foreach (XmlNode ptNode in node.GetChildElementList("Point"))
            {
                Points.Add(new PointF(ptNode.GetAttributeFloat("x"), ptNode.GetAttributeFloat("y")));
            }
        }

        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            // DrawLines needs at least two points, so shorter lists are skipped, as are hidden
            // objects and transparent pens.
            if (!Visible || g == null || Points.Count < 2 || Pen.IsTransparent)
                return;

            PointF[] pts = [.. Points.Select(pt => WDR_Util.ConvertPoint(pt, Unit, g, zoom, ppmm))];
            using Pen pen = Pen.ToPen(g, ppmm);
            g.DrawLines(pen, pts);
        }
    }
}
