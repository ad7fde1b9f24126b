/*
 * Draws the millimetre grid of ECG paper inside an object's bounds, with a minor line every
 * millimetre in InnerPen and a major line every five millimetres in OuterPen. Bounds are converted
 * to device coordinates at the current zoom. Each WDR_Ruler stretches its set of lines past those
 * bounds by the amounts on its four sides. Pens and rulers are saved and restored as child objects
 * named after their properties, after the base object's own XML.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.ECG.Object
{
    /// <summary>
    /// Four extents by which a set of grid lines runs past the drawn area, one per side; all zero
    /// keeps the lines inside the bounds.
    /// </summary>
    public class WDR_Ruler : IW_XmlReadWrite
    {
        public float Top { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public void Clear()
        {
            Top = 0;
            Left = 0;
            Right = 0;
            Bottom = 0;
        }

        #region ========== XmlIO ========== 

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeFloat("top", Top);
            node.SetAttributeFloat("left", Left);
            node.SetAttributeFloat("right", Right);
            node.SetAttributeFloat("bottom", Bottom);
        }

        public void ReadFromXml(XmlNode node)
        {
            // Values start from zero and any absent attribute also reads as zero, so nothing from
            // an earlier read survives.
            Clear();
            Top = node.GetAttributeFloat("top", 0f);
            Left = node.GetAttributeFloat("left", 0f);
            Right = node.GetAttributeFloat("right", 0f);
            Bottom = node.GetAttributeFloat("bottom", 0f);
        }

        #endregion

    }

    public class WDR_ObjECGGrid : WDR_Object2D
    {
        public WDR_Pen OuterPen { get; set; } = new WDR_Pen(Color.LightCoral, 1, DashStyle.Solid);
        public WDR_Pen InnerPen { get; set; } = new WDR_Pen(Color.MistyRose, 1, DashStyle.Solid);
        public WDR_Ruler MainRuler { get; set; } = new WDR_Ruler();
        public WDR_Ruler SubRuler { get; set; } = new WDR_Ruler();

        public WDR_ObjECGGrid() : base("ECGGrid") { }

        #region ========== XmlIO ========== 

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.WriteObject(nameof(OuterPen), OuterPen);
            node.WriteObject(nameof(InnerPen), InnerPen);
            node.WriteObject(nameof(MainRuler), MainRuler);
            node.WriteObject(nameof(SubRuler), SubRuler);
        }

        public override void ReadFromXml(XmlNode node)
        {
            // The base state is read before the children, in the same order WriteToXml wrote them.
            base.ReadFromXml(node);
            node.ReadObject(nameof(OuterPen), OuterPen);
            node.ReadObject(nameof(InnerPen), InnerPen);
            node.ReadObject(nameof(MainRuler), MainRuler);
            node.ReadObject(nameof(SubRuler), SubRuler);
        }

        #endregion
        #region ========== ========== 

        public override void OnDraw(System.Drawing.Graphics g, float zoom, float ppmm)
        {
            // Pixels per millimetre at this zoom; minor lines use this step on both axes.
            float ppmm_x = WDR_Util.ConvertUnitZoom(1, GraphicsUnit.Millimeter, g, zoom, ppmm);
            // Despite its name, ppmm_y is the major-line step and is used for both the vertical
            // and the horizontal major lines.
            float ppmm_y = ppmm_x * 5f;     // 중요선은 기본 구분선의 5배 간격
            // Bounds in device units, the same space as ppmm_x, so the step can be added to them
            // directly.
            RectangleF rect = WDR_Util.ConvertRect(Bounds, Unit, g, zoom, ppmm);
            float ppos_x;
            float ppos_y;
            float lpos;
            float rpos;

            // ========== InnerGrid ========== 
            if (!InnerPen.IsTransparent)
            {
                using (Pen innnerPen = InnerPen.ToPen(g, ppmm))
                {
                    // x 방향
                    bool isOuterBypass = OuterPen.IsTransparent;

                    ppos_x = rect.X;
                    // Vertical minor lines run from SubRuler.Top above the top edge to
                    // SubRuler.Bottom below the bottom edge; ruler values are added to the device
                    // coordinates without scaling.
                    ppos_y = rect.Y - SubRuler.Top;
                    lpos = rect.Bottom + SubRuler.Bottom;
                    int xidx = 0;
                    // Lines are placed only strictly left of rect.Right; for a 12 mm wide area the
                    // minor lines fall at 0 to 11 mm and the major ones at 0, 5 and 10 mm.
                    while (ppos_x < rect.Right)
                    {
                        // xidx counts minor steps from rect.X, so indexes 0, 5, 10 and so on are
                        // the positions of major lines.
                        if (isOuterBypass || (xidx % 5) != 0)
                            g.DrawLine(innnerPen, ppos_x, ppos_y, ppos_x, lpos);
                        xidx++;
                        ppos_x += ppmm_x;
                    }

                    // y 방향
                    ppos_x = rect.X - SubRuler.Left;
                    ppos_y = rect.Y;
                    rpos = rect.Right + SubRuler.Right;
                    int yidx = 0;
                    while (ppos_y < rect.Bottom)
                    {
                        if (isOuterBypass || (yidx % 5) != 0)
                            g.DrawLine(innnerPen, ppos_x, ppos_y, rpos, ppos_y);
                        yidx++;
                        ppos_y += ppmm_x;
                    }
                }
            }

            // ========== OuterGrid ========== 
            if (!OuterPen.IsTransparent)
            {
                // Major lines are drawn after the minor ones, so they paint over them wherever the
                // two cross.
                using (Pen outerPen = OuterPen.ToPen(g, ppmm))
                {

                    // x 방향
                    ppos_x = rect.X;
                    // MainRuler extends the major lines the same way SubRuler extends the minor
                    // ones, so the two sets can reach different lengths.
                    ppos_y = rect.Y - MainRuler.Top;
                    lpos = rect.Bottom + MainRuler.Bottom;
                    while (ppos_x < rect.Right)
                    {
                        g.DrawLine(outerPen, ppos_x, ppos_y, ppos_x, lpos);
                        ppos_x += ppmm_y;        // 중요선은 기본 구분선의 5배 간격
                    }

                    // y 방향
                    ppos_x = rect.X - MainRuler.Left;
                    ppos_y = rect.Y;
                    rpos = rect.Right + MainRuler.Right;
                    while (ppos_y < rect.Bottom)
                    {
                        g.DrawLine(outerPen, ppos_x, ppos_y, rpos, ppos_y);
                        ppos_y += ppmm_y;       // 중요선은 기본 구분선의 5배 간격
                    }
                }
            }
        } 

        #endregion
    }
}
