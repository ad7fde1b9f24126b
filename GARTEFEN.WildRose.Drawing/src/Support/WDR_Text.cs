/*
 * Text to be drawn, with an optional composite format, an optional font and an optional text
 * style, each overriding what the caller passes in. FormattedText places Text into Format as
 * argument {0}. It falls back to the raw text when Format is empty or formatting throws. Each Draw
 * overload resolves the style as own, then reference, then the shared default, and resolves the
 * font the same way. It returns early when there is no text or the colour is fully transparent. It
 * can draw an outline by painting the text four times shifted diagonally before the main pass.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Support
{
  public class WDR_Text : IW_XmlReadWrite
  {
    public WDR_Text() { }
    public WDR_Text(string text) { Text = text; }

    public string Text { get; set; }
    public string Format { get; set; } // Text位置に埋め込まれる書式指定子

    // Text が書式指定子を含む場合は埋め込んで返す、含まない場合は Text
    public string FormattedText
    {
      get
      {
        try
        {
          string text;
          if (!string.IsNullOrEmpty(Format))
          {
            // For example, Format "Temp: {0} C" with Text "21" yields "Temp: 21 C"; a format such
            // as "{1}" throws FormatException, and the catch returns Text.
            text = string.Format(Format, Text);
          }
          else
          {
            text = Text ?? string.Empty;
          }
          return text;
        }
        catch
        {
          return Text ?? string.Empty;
        }
      }
    }

    public WDR_Font Font { get; set; } // 対象スタイルと異なるフォント指定を行う場合は有効になる
    public WDR_TextStyle Style { get; set; } // 対象スタイルと異なるテキストスタイル指定を行う場合は有効になる

    public void Clear()
    {
      Text = null;
      Format = null;
      Font = null;
      Style = null;
    }

    // 表示文字列がないかを判定する
    // 文字列の長さが 0 もしくはnull
    public bool IsEmpty()
    {
      // Checks the formatted result, so an empty Text with a non-empty Format does not count as
      // empty.
      string t = FormattedText;
      return string.IsNullOrEmpty(t);
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
      node.WriteMultilineText("Text", Text);
      node.WriteMultilineText("Format", Format);
      node.WriteObject("Font", Font);
      node.WriteObject("Style", Style);
    }
    public void ReadFromXml(XmlNode node)
    {
      Clear();
      Text = node.ReadMultilineText("Text");
      Format = node.ReadMultilineText("Format");
      // Font and Style may read as null, which makes Draw fall back to the passed-in font and
      // style.
      Font = node.ReadObjectNullable<WDR_Font>("Font");
      Style = node.ReadObjectNullable<WDR_TextStyle>("Style");
    }

    // 単純テキスト描画
    public void Draw(Graphics g, float x, float y, float zoom, float ppmm)
    {
      Draw(g, x, y, null, null, zoom, ppmm);
    }

    public void Draw(Graphics g, float x, float y, WDR_Font refFont, float zoom, float ppmm)
    {
      Draw(g, x, y, refFont, null, zoom, ppmm);
    }

    public void Draw(Graphics g, float x, float y, WDR_Font refFont, WDR_TextStyle refStyle, float zoom, float ppmm)
    {
      string t = FormattedText;
      var style = (Style ?? refStyle ?? WDR_TextStyle.DefaultStyle);

      if (string.IsNullOrEmpty(t) || style.Color.A == 0)
      {
        return;
      }

      // Only the font that is actually used gets created, because ?? evaluates left to right and
      // stops at the first non-null value; the using disposes it after drawing.
      using (var f = Font?.ToFont(g, zoom, ppmm) ?? refFont?.ToFont(g, zoom, ppmm) ?? WDR_Font.DefaultFont.ToFont(g, zoom, ppmm))
      using (var textBrush = new SolidBrush(style.Color))
      {
        // アウトライン描画
        if (style.Outline)
        {
          if (style.OutlineColor.A != 0)
          {
            using (var outlineBrush = new SolidBrush(style.OutlineColor))
            {
              // The outline offset is 0.5 mm converted with the same zoom and ppmm as the font.
              float distance = Utility.WDR_Util.ConvertUnitZoom(0.5f, GraphicsUnit.Millimeter, g, zoom, ppmm);

              // 上下左右斜めに描画
              PointF[] posList = new PointF[]
              {
                    new PointF(-distance,-distance),// 左上
                    new PointF(distance,-distance), // 右上
                    new PointF(-distance,distance), // 左下
                    new PointF(distance,distance),  // 右下
              };
              foreach (PointF p in posList)
              {
                g.DrawString(t, f, outlineBrush, x + p.X, y + p.Y);
              }
            }
          }
        }
        // The main pass is drawn last so it sits on top of the four shifted copies.
        g.DrawString(t, f, textBrush, x, y);
      }
    }

    public void Draw(Graphics g, RectangleF rect, float zoom, float ppmm)
    {
      Draw(g, rect, null, null, zoom, ppmm);
    }

    public void Draw(Graphics g, RectangleF rect, WDR_Font refFont, float zoom, float ppmm)
    {
      Draw(g, rect, refFont, null, zoom, ppmm);
    }

    // rect はワールド座標に変換済みであること
    public void Draw(Graphics g, RectangleF rect, WDR_Font refFont, WDR_TextStyle refStyle, float zoom, float ppmm)
    {
      string t = FormattedText;
      var style = (Style ?? refStyle ?? WDR_TextStyle.DefaultStyle);

      if (string.IsNullOrEmpty(t) || style.Color.A == 0)
      {
        return;
      }

      using (var f = Font?.ToFont(g, zoom, ppmm) ?? refFont?.ToFont(g, zoom, ppmm) ?? WDR_Font.DefaultFont.ToFont(g, zoom, ppmm))
      using (var textBrush = new SolidBrush(style.Color))
      using (var format = style.GetStringFormat())
      {
        // アウトライン描画
        if (style.Outline)
        {
          if (style.OutlineColor.A != 0)
          {
            using (var outlineBrush = new SolidBrush(style.OutlineColor))
            {
              float distance = Utility.WDR_Util.ConvertUnitZoom(0.5f, GraphicsUnit.Millimeter, g, zoom, ppmm);

              // 上下左右斜めに描画
              PointF[] posList = new PointF[]
              {
                    new PointF(-distance,-distance),// 左上
                    new PointF(distance,-distance), // 右上
                    new PointF(-distance,distance), // 左下
                    new PointF(distance,distance),  // 右下
              };
              foreach (PointF p in posList)
              {
                // Each copy shifts the whole layout rectangle, so alignment and wrapping match the
                // main pass.
                var r = new RectangleF(rect.X + p.X, rect.Y + p.Y, rect.Width, rect.Height);
                g.DrawString(t, f, outlineBrush, r, format);
              }
            }
          }
        }
        g.DrawString(t, f, textBrush, rect, format);
      }
    }
  }
}
