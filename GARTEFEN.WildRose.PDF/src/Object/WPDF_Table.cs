/*
 * Draws a table object in layers: the whole-table background, then cell backgrounds, then the six
 * border kinds, then cell text, so lines sit over fills and text is on top. Row heights and column
 * widths are converted to points once and shared by every pass. Each pass walks the cells row by
 * row, moving an x cursor per column and a y cursor per row.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.PDF.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using PdfSharp.Drawing;
using System;
using System.Linq;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_Table : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            // Returns quietly for hidden objects and for any object that is not a WDR_ObjTable,
            // and otherwise binds the cast as table.
            if (!obj.Visible || obj is not WDR_ObjTable table)
            {
                return;
            }

            float x = WPDF_Helper.ToPoint(table.X, table.Unit);
            float y = WPDF_Helper.ToPoint(table.Y, table.Unit);

            // The loops index these arrays up to RowCount and ColumnCount, so each array must be
            // at least that long.
            float[] rowHeights = table.RowHeights.Select(h => WPDF_Helper.ToPoint(h, table.Unit)).ToArray();
            float[] colWidths = table.ColumnWidths.Select(w => WPDF_Helper.ToPoint(w, table.Unit)).ToArray();

            // The table's extent is the sum of the sizes; for example, columns of 30 and 50 pt
            // with three 10 pt rows give an 80 by 30 rectangle at (x, y).
            XRect tableRect = new XRect(x, y, colWidths.Sum(), rowHeights.Sum());

            // 테이블 배경 그리기
            if (table.BackColor.A > 0)
            {
                XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(table.BackColor));
                g.DrawRectangle(brush, tableRect);
            }

            float currentY = y;
            // Cell fills follow the table fill so a cell colour covers it; null cells, uncoloured
            // cells and zero-alpha cells leave the table fill showing.
            for (int r = 0; r < table.RowCount; r++)
            {
                float currentX = x;
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    WDR_Cell cell = table.GetCell(r, c);
                    if (cell != null && cell.BackColor.HasValue && cell.BackColor.Value.A > 0)
                    {
                        XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(cell.BackColor.Value));
                        XRect cellRect = new XRect(currentX, currentY, colWidths[c], rowHeights[r]);
                        g.DrawRectangle(brush, cellRect);
                    }
                    // The cursor moves on even for skipped cells, so later columns keep their
                    // positions.
                    currentX += colWidths[c];
                }
                currentY += rowHeights[r];
            }

            // 테이블 테두리 그리기
            DrawBorder(g, tableRect, table, EW_BorderType.InnerVert, rowHeights, colWidths);
            DrawBorder(g, tableRect, table, EW_BorderType.InnerHorz, rowHeights, colWidths);
            DrawBorder(g, tableRect, table, EW_BorderType.Top, rowHeights, colWidths);
            DrawBorder(g, tableRect, table, EW_BorderType.Left, rowHeights, colWidths);
            DrawBorder(g, tableRect, table, EW_BorderType.Bottom, rowHeights, colWidths);
            DrawBorder(g, tableRect, table, EW_BorderType.Right, rowHeights, colWidths);

            // 셀 텍스트 그리기
            currentY = y;
            // One font, from the table or the default, serves every cell; only colour and
            // alignment vary per cell.
            XFont font = WPDF_Helper.CreateXFont(table.Font ?? WDR_Font.DefaultFont);
            for (int r = 0; r < table.RowCount; r++)
            {
                float currentX = x;
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    WDR_Cell cell = table.GetCell(r, c);
                    XRect cellRect = new XRect(currentX, currentY, colWidths[c], rowHeights[r]);
                    if (cell != null && !string.IsNullOrEmpty(cell.Text.FormattedText))
                    {
                        XSolidBrush brush = new XSolidBrush(WPDF_Helper.ToColor(cell.Text.Style?.Color ?? System.Drawing.Color.Black));
                        XStringFormat format = WPDF_Helper.ToStyle(cell.Text.Style?.HorizontalAlign, cell.Text.Style?.VerticalAlign);
                        g.DrawString(cell.Text.FormattedText, font, brush, cellRect, format);
                    }
                    currentX += colWidths[c];
                }
                currentY += rowHeights[r];
            }
        }

        /// <summary>
        /// Draws one border kind taken from the table's border set, and draws nothing when no pen
        /// is set or its colour is fully transparent. The pen width is read as pixels whatever the
        /// table's unit is.
        /// </summary>
        private void DrawBorder(
            XGraphics g,
            XRect rect,
            WDR_ObjTable table,
            EW_BorderType type,
            float[] rowHeights,
            float[] colWidths
            )
        {
            WDR_Pen? pen = table.Border.Get(type);
            if (pen == null || pen.Color.A == 0)
            {
                return;
            }

            XPen xPen = new XPen(WPDF_Helper.ToColor(pen.Color), WPDF_Helper.ToPoint(pen.Width, System.Drawing.GraphicsUnit.Pixel));
            switch (type)
            {
                case EW_BorderType.Top:
                    g.DrawLine(xPen, rect.Left, rect.Top, rect.Right, rect.Top);
                    break;
                case EW_BorderType.Bottom:
                    g.DrawLine(xPen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                    break;
                case EW_BorderType.Left:
                    g.DrawLine(xPen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                    break;
                case EW_BorderType.Right:
                    g.DrawLine(xPen, rect.Right, rect.Top, rect.Right, rect.Bottom);
                    break;
                case EW_BorderType.InnerVert:
                    // Inner vertical lines sit at running column sums; for example, widths 30, 50
                    // and 20 from a left edge of 10 give lines at 40 and 90, leaving the right
                    // edge to the Right border.
                    double accW = rect.Left;
                    for (int c = 0; c < table.ColumnCount - 1; c++) // 마지막 열 제외
                    {
                        accW += colWidths[c];
                        g.DrawLine(xPen, accW, rect.Top, accW, rect.Bottom);
                    }
                    break;
                case EW_BorderType.InnerHorz:
                    // Each horizontal line lies at the bottom of a row; the last row's bottom is
                    // left to the Bottom border.
                    double accH = rect.Top;
                    for (int r = 0; r < table.RowCount - 1; r++) // 마지막 행제외
                    {
                        accH += rowHeights[r];
                        g.DrawLine(xPen, rect.Left, accH, rect.Right, accH);
                    }
                    break;
            }
        }
    }
}
