using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>
    /// Text laid out in the object's rectangle; the base of Box and Ellipse, which draw their text
    /// through it. A value from the data source replaces the text.
    /// </summary>
    public class WDR_ObjText : WDR_Object2D
    {
        public WDR_Text Text { get; set; } = new WDR_Text();

        public WDR_ObjText() : base("Text") { }
        protected WDR_ObjText(string elementName) : base(elementName) { }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.WriteObject("Text", Text);
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            node.ReadObject("Text", Text);
        }

        public override void SetValue(string value)
        {
            Text.Text = value;
        }

        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            if (!Visible || g == null || Text.IsEmpty()) { return; }

            RectangleF rect = WDR_Util.CalcObjectRect(this, g, zoom, ppmm);
            Text.Draw(g, rect, zoom, ppmm);
        }
    }
}
