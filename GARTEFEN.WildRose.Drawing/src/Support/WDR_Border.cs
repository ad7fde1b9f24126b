/*
 * Keeps at most one pen per border side, keyed by EW_BorderType. Get returns null for a side with
 * no pen. SetAll fills six sides at once. Reading tries every enum member as a child element name,
 * so the file holds only the sides that were set.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Collections.Generic;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Support
{
    /// <summary>
    /// Table border pens by side; a side with no pen is not drawn. Saved as one child element per
    /// side, named after the EW_BorderType member.
    /// </summary>
    public class WDR_Border : IW_XmlReadWrite
    {
        private readonly Dictionary<EW_BorderType, WDR_Pen> _Pens = [];

        public WDR_Pen? Get(EW_BorderType type)
        {
            return _Pens.TryGetValue(type, out var pen) ? pen : null;
        }

        // 外枠と内側の罫線すべてに同じペンを設定（斜線は除く）
        public void SetAll(WDR_Pen pen)
        {
            foreach (var type in new[] { EW_BorderType.Top, EW_BorderType.Left, EW_BorderType.Bottom, EW_BorderType.Right,
                                         EW_BorderType.InnerHorz, EW_BorderType.InnerVert })
            {
                _Pens[type] = pen;
            }
        }

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            foreach (var kv in _Pens)
            {
                // The element name is the enum member's name, so renaming a member stops saved
                // borders from loading that side.
                node.WriteObject(kv.Key.ToString(), kv.Value);
            }
        }

        public void ReadFromXml(XmlNode node)
        {
            // Clearing first stops sides missing from the XML from keeping pens set before the
            // read.
            _Pens.Clear();
            // Only defined members are tried, so a child element with any other name is ignored.
            foreach (EW_BorderType type in Enum.GetValues(typeof(EW_BorderType)))
            {
                var pen = node.ReadObjectNullable<WDR_Pen>(type.ToString());
                if (pen != null) _Pens[type] = pen;
            }
        }
    }
}
