/*
 * Text appearance settings: colour, an optional outline colour, alignment, trimming and layout
 * switches. They are saved as XML attributes and read back with the same defaults that Clear sets.
 * FormatFlags and GetStringFormat translate the switches into a GDI+ StringFormat. DefaultStyle is
 * a shared, replaceable instance used when no other style is given.
 */
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System.Drawing;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Support
{
  // テキストのスタイル
  public class WDR_TextStyle : IW_XmlReadWrite
  {
    /// <summary>
    /// One shared instance; replacing it changes the style used by every text that has no own or
    /// reference style.
    /// </summary>
    static WDR_TextStyle _DefaultStyle = new WDR_TextStyle();
    public static WDR_TextStyle DefaultStyle
    {
      get { return _DefaultStyle; }
      set { _DefaultStyle = value; }
    }
    public Color Color { get; set; } = Color.Black; // 文字表示色
    public bool Outline { get; set; } = false; // アウトライン描画の有効どうか
    public Color OutlineColor { get; set; } = Color.White; // アウトライン色
    public StringAlignment HorizontalAlign { get; set; } = System.Drawing.StringAlignment.Near; // 水平方向の配置
    public StringAlignment VerticalAlign { get; set; } = System.Drawing.StringAlignment.Center; // 垂直方向の配置、規定が Center
    public StringTrimming Trimming { get; set; } = System.Drawing.StringTrimming.None; // 文字が入りきらない場合の省略処理

    public bool Reverse { get; set; } = false; // 文字の反転
    public bool Vertical { get; set; } = false; // 垂直配置
    public bool WordWrap { get; set; } = false; // 枠（特に幅）を超えた部分で文字列を折り返し
    public bool LineLimit { get; set; } = false; // 表示可能な文字の行数に合わせて行を切る
    /// <summary>
    /// Stored and serialized here but not part of FormatFlags.
    /// </summary>
    public bool ClipText { get; set; } = false; // 表示矩形からテキストがはみ出した範囲を切り取るかどうか（独自属性）

    public StringFormatFlags FormatFlags
    {
      get
      {
        // NoClip is always set, so DrawString can paint text outside its layout rectangle.
        StringFormatFlags flags = StringFormatFlags.NoClip;
        // NoWrap = 4096 (Default if false)
        if (!WordWrap) { flags |= StringFormatFlags.NoWrap; }

        // LineLimit = 8192
        if (LineLimit) { flags |= StringFormatFlags.LineLimit; }

        // DirectionVertical = 2
        if (Vertical) { flags |= StringFormatFlags.DirectionVertical; }

        // DirectionRightToLeft = 1
        if (Reverse) { flags |= StringFormatFlags.DirectionRightToLeft; }

        // Example: WordWrap false and Vertical true give NoClip | NoWrap | DirectionVertical; with
        // every switch at its default, the result is NoClip | NoWrap.
        return flags;
      }
    }

    // 指定したスタイルから StringFormat を生成
    public StringFormat GetStringFormat()
    {
      // Returns a new StringFormat on each call; the caller owns it and must dispose it, as the
      // text drawing code does with using.
      return new StringFormat()
      {
        Alignment = HorizontalAlign,
        LineAlignment = VerticalAlign,
        Trimming = Trimming,
        FormatFlags = FormatFlags,
      };
    }

    public void Clear()
    {
      Color = Color.Black;

      Outline = false;
      OutlineColor = Color.White;

      HorizontalAlign = StringAlignment.Near;
      VerticalAlign = StringAlignment.Center;
      Trimming = StringTrimming.None;

      Reverse = false;
      Vertical = false;
      WordWrap = false;
      LineLimit = false;
      ClipText = false;
    }

    public void WriteToXml(XmlDocument doc, XmlNode node)
    {
      node.SetAttributeColor("color", Color);
      node.SetAttributeBool("outline", Outline);
      node.SetAttributeColor("outlineColor", OutlineColor);
      node.SetAttributeEnum("hAlign", HorizontalAlign);
      node.SetAttributeEnum("vAlign", VerticalAlign);
      node.SetAttributeEnum("trimming", Trimming);
      node.SetAttributeBool("reverse", Reverse);
      node.SetAttributeBool("vertical", Vertical);
      node.SetAttributeBool("wordWrap", WordWrap);
      node.SetAttributeBool("lineLimit", LineLimit);
      node.SetAttributeBool("clipText", ClipText);
    }

    public void ReadFromXml(XmlNode node)
    {
      // Each fallback passed below equals the value Clear sets, so a node without an attribute
      // keeps that default.
      Clear();
      Color = node.GetAttributeColor("color", Color.Black);
      Outline = node.GetAttributeBool("outline", false);
      OutlineColor = node.GetAttributeColor("outlineColor", Color.White);
      HorizontalAlign = node.GetAttributeEnum("hAlign", StringAlignment.Near);
      VerticalAlign = node.GetAttributeEnum("vAlign", StringAlignment.Center);
      Trimming = node.GetAttributeEnum("trimming", StringTrimming.None);
      Reverse = node.GetAttributeBool("reverse", false);
      Vertical = node.GetAttributeBool("vertical", false);
      WordWrap = node.GetAttributeBool("wordWrap", false);
      LineLimit = node.GetAttributeBool("lineLimit", false);
      ClipText = node.GetAttributeBool("clipText", false);
    }
  }
}
