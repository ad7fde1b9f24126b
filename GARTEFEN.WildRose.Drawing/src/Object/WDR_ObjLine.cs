using System.Drawing;

using GARTEFEN.WildRose;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WExtension;

using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>
    /// 直線を表す線レベルオブジェクトです。
    /// </summary>
    /// <remarks>
    /// 始点（x1, y1）・終点（x2, y2）と、線の太さ・色・種類を指定できます。
    /// </remarks>
    //---------------------------------+---------------------------------+---------------------------------+----------+
    public class WDR_ObjLine : WDR_Object
    {
        /// <summary>
        /// 線のスタイル情報を保持する WDR_Pen オブジェクトを取得または設定します。
        /// </summary>
        public WDR_Pen Pen { get; set; } = new WDR_Pen();

        /// <summary>
        /// WDR_ObjLine オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        public WDR_ObjLine() : base("Line") { }

        /// <summary>
        /// 始点の X 座標を取得または設定します。
        /// </summary>
        public float X1 { get; set; }

        /// <summary>
        /// 始点の Y 座標を取得または設定します。
        /// </summary>
        public float Y1 { get; set; }

        /// <summary>
        /// 始点の座標を取得または設定します。
        /// </summary>
        public PointF StartPoint
        {
            // A new PointF is built on every get, so changing the returned value does not move the
            // line.
            get => new(X1, Y1);
            set { X1 = value.X; Y1 = value.Y; }
        }

        /// <summary>
        /// 終点の X 座標を取得または設定します。
        /// </summary>
        public float X2 { get; set; }

        /// <summary>
        /// 終点の Y 座標を取得または設定します。
        /// </summary>
        public float Y2 { get; set; }

        /// <summary>
        /// 終点の座標を取得または設定します。
        /// </summary>
        public PointF EndPoint
        {
            get => new(X2, Y2);
            set { X2 = value.X; Y2 = value.Y; }
        }

        /// <summary>
        /// プロパティを <see cref="XmlNode" /> 内の属性に保存します。
        /// </summary>
        /// <param name="doc">XmlDocument です。</param>
        /// <param name="node">XmlNode です。</param>
        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            // Base attributes are written first and the coordinates after them. ReadFromXml keeps
            // the same order.
            base.WriteToXml(doc, node);

            node.SetAttributeFloat("x1", X1);
            node.SetAttributeFloat("y1", Y1);
            node.SetAttributeFloat("x2", X2);
            node.SetAttributeFloat("y2", Y2);
            node.WriteObject("Pen", Pen);
        }

        /// <summary>
        /// <see cref="XmlNode" /> 内の属性をこのオブジェクトのプロパティに読み込みます。
        /// </summary>
        /// <param name="node">XmlNode です。</param>
        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            // An attribute that is missing reads as 0. A node with no coordinates therefore loads
            // as a zero-length line at the origin.
            X1 = node.GetAttributeFloat("x1", 0);
            Y1 = node.GetAttributeFloat("y1", 0);
            X2 = node.GetAttributeFloat("x2", 0);
            Y2 = node.GetAttributeFloat("y2", 0);
            // Pen is filled in place rather than replaced, so whatever ReadObject leaves unset
            // keeps its current value.
            node.ReadObject("Pen", Pen);
        }

        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="g">Graphics です。</param>
        /// <param name="zoom">画面の拡大率です。</param>
        /// <param name="ppmm">現在のデバイスの垂直解像度（単位：pt/mm）です。</param>
        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            // Nothing is drawn when the object is hidden, there is no Graphics, or the pen is
            // transparent. So a line with a transparent pen leaves no mark at all.
            if(Visible == false || g == null || Pen.IsTransparent) 
                return;

            // Both ends go through the same Unit, zoom and ppmm conversion, so the pair stays
            // consistent in device space.
            PointF startPoint = WDR_Util.ConvertPoint(StartPoint, Unit, g, zoom, ppmm);
            PointF endPoint = WDR_Util.ConvertPoint(EndPoint, Unit, g, zoom, ppmm);

            using Pen pen = Pen.ToPen(g, ppmm);
            g.DrawLine(pen, startPoint, endPoint);
        }
    }
}
