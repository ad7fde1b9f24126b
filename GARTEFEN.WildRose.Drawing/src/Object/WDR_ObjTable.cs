/*
 * Lays out and draws a table whose cells sit row-major in one flat list, with row heights and
 * column widths in the object's unit. Create rebuilds sizes and cells together, and it,
 * SetColWidth and the XML reader keep Width and Height equal to the size sums. XML stores sizes as
 * comma-separated invariant-culture lists and only non-empty cells, located by row and col
 * attributes; reading rebuilds the grid from the lists before filling cells. Drawing converts
 * sizes to device units once, then paints backgrounds, borders and text in that order.
 */
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.Object
{
    /// <summary>One table cell: its text and an optional background colour.</summary>
    public class WDR_Cell : IW_XmlReadWrite
    {
        public WDR_Text Text { get; set; } = new WDR_Text();
        public Color? BackColor { get; set; }

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeColor("backColor", BackColor);
            node.WriteObject("Text", Text);
        }

        public void ReadFromXml(XmlNode node)
        {
            BackColor = node.GetAttributeColorNullable("backColor");
            // Starting from a new WDR_Text means the cell's earlier text object is not the base
            // for reading.
            Text = new WDR_Text();
            node.ReadObject("Text", Text);
        }
    }

    /// <summary>
    /// Grid of cells at (X, Y); Width and Height follow the sums of the column widths and row
    /// heights. Drawn like the PDF writer: backgrounds, then borders, then cell text in the table
    /// font.
    /// </summary>
    public class WDR_ObjTable : WDR_Object2D
    {
        /// <summary>
        /// Holds RowCount × ColumnCount cells in row-major order at index row * ColumnCount + col,
        /// so it must be rebuilt whenever a size list changes length.
        /// </summary>
        private readonly List<WDR_Cell> _Cells = [];

        public List<float> RowHeights { get; } = [];
        public List<float> ColumnWidths { get; } = [];
        public int RowCount => RowHeights.Count;
        public int ColumnCount => ColumnWidths.Count;
        public Color BackColor { get; set; } = Color.Transparent;
        /// <summary>
        /// May be null; it is handed as-is to each cell's text drawing.
        /// </summary>
        public WDR_Font? Font { get; set; }
        public WDR_Border Border { get; set; } = new WDR_Border();

        public WDR_ObjTable() : base("Table") { }

        // 行数・列数・既定の列幅・行高で表を作り直す
        public void Create(int rows, int cols, float colWidth, float rowHeight)
        {
            // All three lists are rebuilt together so the cell count equals rows × cols; Create(2,
            // 3, 20, 5) gives 6 empty cells and a 60 by 10 size, while a negative count makes
            // Enumerable.Repeat throw after the lists were cleared.
            RowHeights.Clear();
            ColumnWidths.Clear();
            _Cells.Clear();
            RowHeights.AddRange(Enumerable.Repeat(rowHeight, rows));
            ColumnWidths.AddRange(Enumerable.Repeat(colWidth, cols));
            for (int i = 0; i < RowCount * ColumnCount; i++)
            {
                _Cells.Add(new WDR_Cell());
            }
            UpdateSize();
        }

        public void SetColWidth(int col, float width)
        {
            // An index outside the list throws; only the width changes, not the cell list.
            ColumnWidths[col] = width;
            UpdateSize();
        }

        public WDR_Cell? GetCell(int row, int col)
        {
            // Out-of-range positions give null instead of throwing, which SetText and ReadFromXml
            // rely on to ignore them.
            if (row < 0 || row >= RowCount || col < 0 || col >= ColumnCount) return null;
            return _Cells[row * ColumnCount + col];
        }

        public void SetText(int row, int col, string text)
        {
            var cell = GetCell(row, col);
            if (cell != null) cell.Text.Text = text;
        }

        private void UpdateSize()
        {
            // The sums are in the object's unit, not device units.
            Width = ColumnWidths.Sum();
            Height = RowHeights.Sum();
        }

        #region XML

        /// <summary>
        /// Invariant culture keeps '.' as the decimal point so commas can separate values; widths
        /// 12.5 and 7 give "12.5,7".
        /// </summary>
        private static string JoinFloats(List<float> values) =>
            string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));

        /// <summary>
        /// A missing element gives an empty list and blank entries are skipped, but any other
        /// non-number makes float.Parse throw.
        /// </summary>
        private static IEnumerable<float> SplitFloats(string? text) =>
            (text ?? "").Split(',').Where(s => s.Trim().Length > 0).Select(s => float.Parse(s, CultureInfo.InvariantCulture));

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.SetAttributeColor("backColor", BackColor);
            node.AddChildElement("RowHeights", JoinFloats(RowHeights));
            node.AddChildElement("ColumnWidths", JoinFloats(ColumnWidths));
            node.WriteObject("Border", Border);
            node.WriteObject("Font", Font);

            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    // GetCell cannot return null here because r and c stay inside the grid.
                    var cell = GetCell(r, c)!;
                    // Only cells with text or a colour are stored.
                    if (cell.Text.IsEmpty() && cell.Text.Format == null && cell.BackColor == null) continue;
                    // Row and column attributes locate the cell because skipped empty cells leave
                    // gaps in document order; a cell with only a Format still counts as stored.
                    var cellNode = node.AddChildElement("Cell");
                    cellNode.SetAttributeInt("row", r);
                    cellNode.SetAttributeInt("col", c);
                    cell.WriteToXml(doc, cellNode);
                }
            }
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            // A missing backColor falls back to Transparent, which OnDraw skips because its alpha
            // is 0.
            BackColor = node.GetAttributeColor("backColor", Color.Transparent);
            var rows = SplitFloats(node.GetChildElement("RowHeights")?.InnerText).ToList();
            var cols = SplitFloats(node.GetChildElement("ColumnWidths")?.InnerText).ToList();
            // Create with zero sizes builds the right number of cells, then the loops copy in the
            // stored sizes, so UpdateSize has to run again afterwards.
            Create(rows.Count, cols.Count, 0, 0);
            for (int r = 0; r < rows.Count; r++) RowHeights[r] = rows[r];
            for (int c = 0; c < cols.Count; c++) ColumnWidths[c] = cols[c];
            UpdateSize();

            Border = new WDR_Border();
            node.ReadObject("Border", Border);
            Font = node.ReadObjectNullable<WDR_Font>("Font");

            foreach (XmlNode cellNode in node.GetChildElementList("Cell"))
            {
                // A cell node without row or col reads as -1, which GetCell turns into null like
                // any out-of-grid position, so such nodes are skipped.
                GetCell(cellNode.GetAttributeInt("row", -1), cellNode.GetAttributeInt("col", -1))?.ReadFromXml(cellNode);
            }
        }

        #endregion

        #region Draw

        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            if (!Visible || g == null) { return; }

            // Position and sizes are converted to device units once, and the table rectangle is
            // built from the converted sums so borders line up with cell edges.
            float x = X.ConvertUnitZoom(Unit, g, zoom, ppmm);
            float y = Y.ConvertUnitZoom(Unit, g, zoom, ppmm);
            float[] rowHeights = [.. RowHeights.Select(h => h.ConvertUnitZoom(Unit, g, zoom, ppmm))];
            float[] colWidths = [.. ColumnWidths.Select(w => w.ConvertUnitZoom(Unit, g, zoom, ppmm))];
            var tableRect = new RectangleF(x, y, colWidths.Sum(), rowHeights.Sum());

            // 背景
            if (BackColor.A > 0)
            {
                using var brush = new SolidBrush(BackColor);
                g.FillRectangle(brush, tableRect);
            }
            // Cell fills go over the table fill and before any border, so no fill covers a line.
            ForEachCell(x, y, rowHeights, colWidths, (cell, rect) =>
            {
                if (cell.BackColor.HasValue && cell.BackColor.Value.A > 0)
                {
                    using var brush = new SolidBrush(cell.BackColor.Value);
                    g.FillRectangle(brush, rect);
                }
            });

            // 罫線
            DrawBorder(g, ppmm, tableRect, EW_BorderType.InnerVert, rowHeights, colWidths);
            DrawBorder(g, ppmm, tableRect, EW_BorderType.InnerHorz, rowHeights, colWidths);
            // Outer edges come after both inner passes, so where pens differ they are drawn over
            // the ends of the inner lines.
            DrawBorder(g, ppmm, tableRect, EW_BorderType.Top, rowHeights, colWidths);
            DrawBorder(g, ppmm, tableRect, EW_BorderType.Left, rowHeights, colWidths);
            DrawBorder(g, ppmm, tableRect, EW_BorderType.Bottom, rowHeights, colWidths);
            DrawBorder(g, ppmm, tableRect, EW_BorderType.Right, rowHeights, colWidths);

            // テキスト
            ForEachCell(x, y, rowHeights, colWidths, (cell, rect) => cell.Text.Draw(g, rect, Font, zoom, ppmm));
        }

        /// <summary>
        /// Walks rows top to bottom and columns left to right, accumulating converted sizes; with
        /// widths 20 and 30, column 1 starts at x + 20.
        /// </summary>
        private void ForEachCell(float x, float y, float[] rowHeights, float[] colWidths, Action<WDR_Cell, RectangleF> action)
        {
            float cy = y;
            for (int r = 0; r < RowCount; r++)
            {
                float cx = x;
                for (int c = 0; c < ColumnCount; c++)
                {
                    action(GetCell(r, c)!, new RectangleF(cx, cy, colWidths[c], rowHeights[r]));
                    cx += colWidths[c];
                }
                cy += rowHeights[r];
            }
        }

        private void DrawBorder(Graphics g, float ppmm, RectangleF rect, EW_BorderType type, float[] rowHeights, float[] colWidths)
        {
            // A side with no pen or a transparent pen draws nothing.
            WDR_Pen? border = Border.Get(type);
            if (border == null || border.IsTransparent) return;

            using Pen pen = border.ToPen(g, ppmm);
            switch (type)
            {
                case EW_BorderType.Top:
                    g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
                    break;
                case EW_BorderType.Bottom:
                    g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                    break;
                case EW_BorderType.Left:
                    g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                    break;
                case EW_BorderType.Right:
                    g.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
                    break;
                case EW_BorderType.InnerVert:
                    // Inner lines fall at running sums of widths and stop before the last column,
                    // leaving the right edge to Right; widths 20, 30, 10 give lines at Left + 20
                    // and Left + 50.
                    float accW = rect.Left;
                    for (int c = 0; c < ColumnCount - 1; c++)
                    {
                        accW += colWidths[c];
                        g.DrawLine(pen, accW, rect.Top, accW, rect.Bottom);
                    }
                    break;
                case EW_BorderType.InnerHorz:
                    // Row lines follow the same running sum over heights, stopping before the last
                    // row so the bottom edge is left to Bottom.
                    float accH = rect.Top;
                    for (int r = 0; r < RowCount - 1; r++)
                    {
                        accH += rowHeights[r];
                        g.DrawLine(pen, rect.Left, accH, rect.Right, accH);
                    }
                    break;
            }
        }

        #endregion
    }
}
