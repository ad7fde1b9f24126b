/*
 * Draws one row of three texts, label, value and unit, left to right, each in its own width, all
 * with the one shared Font. The object's Height applies to all three. The widths are saved as
 * attributes, and the three texts and the font as child elements. SetValue changes only the value
 * text, so the label and unit stay as designed.
 */
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>
    /// One row of label, value and unit side by side, each in its own width; a value from the data
    /// source replaces the value text.
    /// </summary>
    public class WDR_ObjValue : WDR_Object2D
    {
        public WDR_Text LabelText { get; set; } = new WDR_Text();
        public WDR_Text ValueText { get; set; } = new WDR_Text();
        public WDR_Text UnitText { get; set; } = new WDR_Text();
        public WDR_Font? Font { get; set; }            // 3つのテキストに共通のフォント

        /// <summary>
        /// The widths are in the object's Unit, like X, Y and Height, and are converted with zoom
        /// only when drawn. OnDraw ignores the object's own Width.
        /// </summary>
        public float LabelWidth { get; set; }
        public float ValueWidth { get; set; }
        public float UnitWidth { get; set; }

        public WDR_ObjValue() : base("Value") { }

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.SetAttributeFloat("labelWidth", LabelWidth);
            node.SetAttributeFloat("valueWidth", ValueWidth);
            node.SetAttributeFloat("unitWidth", UnitWidth);
            node.WriteObject("Label", LabelText);
            node.WriteObject("Value", ValueText);
            node.WriteObject("Unit", UnitText);
            node.WriteObject("Font", Font);
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            LabelWidth = node.GetAttributeFloat("labelWidth");
            ValueWidth = node.GetAttributeFloat("valueWidth");
            UnitWidth = node.GetAttributeFloat("unitWidth");
            node.ReadObject("Label", LabelText);
            node.ReadObject("Value", ValueText);
            node.ReadObject("Unit", UnitText);
            // An absent Font element leaves Font null. The three texts are instead read into their
            // existing instances.
            Font = node.ReadObjectNullable<WDR_Font>("Font");
        }

        public override void SetValue(string value)
        {
            ValueText.Text = value;
        }

        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            if (!Visible || g == null) { return; }

            // Each part starts where the previous one ends; an empty part keeps its width.
            float x = X;
            // The edges are summed in design units and each rectangle is converted separately. For
            // example, X 10 with LabelWidth 20 and ValueWidth 30 gives label 10–30, value 30–60,
            // and unit from 60.
            LabelText.Draw(g, new RectangleF(x, Y, LabelWidth, Height).ConvertRect(Unit, g, zoom, ppmm), Font, zoom, ppmm);
            x += LabelWidth;
            ValueText.Draw(g, new RectangleF(x, Y, ValueWidth, Height).ConvertRect(Unit, g, zoom, ppmm), Font, zoom, ppmm);
            x += ValueWidth;
            UnitText.Draw(g, new RectangleF(x, Y, UnitWidth, Height).ConvertRect(Unit, g, zoom, ppmm), Font, zoom, ppmm);
        }
    }
}
