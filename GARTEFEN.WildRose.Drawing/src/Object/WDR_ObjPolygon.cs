/*
 * Draws and saves a polygon with an optional fill and text, building on the inherited vertex list,
 * pen and unit. During drawing, every vertex is converted to device coordinates once. The same
 * converted points are then used for the fill, then the outline, and finally the text bounds, so
 * later layers paint over earlier ones.
 */
using System.Drawing;
using System.Linq;

using GARTEFEN.WildRose;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;

using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>
    /// 任意多角形（塗り潰し可）を表す面オブジェクトです。
    /// </summary>
    /// <remarks>
    /// 頂点座標のリストにより任意形状を定義でき、塗り色・線種を指定できます。<br/>
    /// 3頂点以上が必要であり、未満の場合は描画処理がスキップされます。
    /// </remarks>
    //---------------------------------+---------------------------------+---------------------------------+----------+
    public class WDR_ObjPolygon : WDR_ObjPolyline
    {
        /// <summary>
        /// オブジェクトの塗りスタイル情報を保持する WDR_Brush オブジェクトを取得または設定します。
        /// </summary>
        public WDR_Brush Brush { get; set; } = new WDR_Brush();

        /// <summary>
        /// オブジェクトのテキスト情報を保持する WDR_Text オブジェクトを取得または設定します。
        /// </summary>
        public WDR_Text Text { get; set; } = new WDR_Text();

        /// <summary>
        /// WDR_ObjPolygon オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        public WDR_ObjPolygon() : base("Polygon") { }

        /// <summary>
        /// プロパティを <see cref="XmlNode" /> 内の属性に保存します。
        /// </summary>
        /// <param name="doc">XmlDocument です。</param>
        /// <param name="node">XmlNode です。</param>
        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            // The inherited state is written first, then the brush and text are added as named
            // child objects.
            base.WriteToXml(doc, node);

            node.WriteObject("Brush", Brush);
            node.WriteObject("Text", Text);
        }

        /// <summary>
        /// <see cref="XmlNode" /> 内の属性をこのオブジェクトのプロパティに読み込みます。
        /// </summary>
        /// <param name="node">XmlNode です。</param>
        public override void ReadFromXml(XmlNode node)
        {
            // Read in the same order as WriteToXml, with the same names, so a saved polygon gets
            // its fill and text back.
            base.ReadFromXml(node);

            node.ReadObject("Brush", Brush);
            node.ReadObject("Text", Text);
        }
        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="g">Graphics です。</param>
        /// <param name="zoom">画面の拡大率です。</param>
        /// <param name="ppmm">現在のデバイスの垂直解像度（単位：pt/mm）です。</param>
        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            // Fewer than three vertices enclose no area, so nothing is drawn at all, not even the
            // outline or the text.
            if(Points.Count < 3)
                return;

            // Each vertex is mapped from the object's Unit, zoom and device resolution into device
            // space so that all three layers line up.
            PointF[] pts = [.. Points.Select((pt) =>
                {
                    return WDR_Util.ConvertPoint(pt, Unit, g, zoom, ppmm);
                })];

            // 塗りの描画
            if(Brush.IsTransparent == false)
            {
                // The fill comes before the outline so the outline is painted over the fill's
                // edges.
                using (Brush brush = Brush.ToBrush())
                {
                    g.FillPolygon(brush, pts);
                }
            }

            // 線の描画
            if(Pen.IsTransparent == false)
            {
                using(Pen pen = Pen.ToPen(g, ppmm))
                {
                    g.DrawPolygon(pen, pts);
                }
            }

            // テキストの描画
            if(Text.IsEmpty() == false)
            {
                // 矩形を求める
                RectangleF bounds = WDR_Util.GetBoundingBox(pts);

                // The text box is taken from the converted vertices, so it scales with zoom just
                // like the shape.
                Text.Draw(g, bounds, zoom, ppmm);
            }
        }
    }
}
