/*
 * Draws an ECG paper grid into a PDF page: thin minor lines every millimetre and heavy major lines
 * every five millimetres across the object's rectangle. Each family is drawn only when its pen
 * colour has non-zero alpha. Minor lines go first, so major lines lie on top of them. When a major
 * pen is present, every fifth minor line is skipped so that position is not drawn twice. Vertical
 * lines reach past the rectangle's top and bottom, and horizontal lines past its sides, by the
 * ruler margins.
 */
using PdfSharp.Drawing;
using System.Drawing;

using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.ECG.Object;

using GARTEFEN.WildRose.PDF.Utility;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_ECGGrid : IWPDF_Object
    {
        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            // The pattern match both filters the type and binds grid, so any other object type
            // draws nothing.
            if (!obj.Visible || obj is not WDR_ObjECGGrid grid) return;

            var mm = WPDF_Helper.ToPoint(1, GraphicsUnit.Millimeter);  // 1mm = 2.835pt
            var step5 = mm * 5;

            var page = WPDF_Helper.ToRect(grid.X, grid.Y, grid.Width, grid.Height, grid.Unit);

            // Minor
            if (grid.InnerPen.Color.A > 0)
            {
                var penMinor = new XPen(
                    WPDF_Helper.ToColor(grid.InnerPen.Color),
                    WPDF_Helper.ToPoint(grid.InnerPen.Width, GraphicsUnit.World)
                );
                // With no visible major pen, the minor pass draws every millimetre line itself,
                // including positions 0, 5, 10 and so on. Otherwise those positions are left to
                // the major pass.
                bool noMajor = grid.OuterPen.Color.A == 0;

                // Vertical
                double x = page.X, yFrom = page.Y - grid.SubRuler.Top, yTo = page.Bottom + grid.SubRuler.Bottom;
                int idx = 0;
                while (x < page.Right)
                {
                    // Example for a 12 mm wide grid with a visible major pen: idx 1–4, 6–9 and 11
                    // are drawn here, while 0, 5 and 10 become major lines.
                    if (noMajor || idx % 5 != 0)
                        g.DrawLine(penMinor, x, yFrom, x, yTo);
                    idx++; x += mm;
                }

                // Horizontal
                x = page.X - grid.SubRuler.Left; yFrom = page.Y; double xTo = page.Right + grid.SubRuler.Right;
                idx = 0;
                while (yFrom < page.Bottom)
                {
                    if (noMajor || idx % 5 != 0)
                        g.DrawLine(penMinor, x, yFrom, xTo, yFrom);
                    idx++; yFrom += mm;
                }
            }

            // Major
            if (grid.OuterPen.Color.A > 0)
            {
                var penMajor = new XPen(
                    WPDF_Helper.ToColor(grid.OuterPen.Color),
                    WPDF_Helper.ToPoint(grid.OuterPen.Width, GraphicsUnit.World)
                );

                // Major lines start at the same rectangle edge as minor ones, so they fall exactly
                // on the skipped minor positions. The main ruler margins set how far they extend.
                double x = page.X, yFrom = page.Y - grid.MainRuler.Top, yTo = page.Bottom + grid.MainRuler.Bottom;
                while (x < page.Right)
                {
                    g.DrawLine(penMajor, x, yFrom, x, yTo);
                    x += step5;
                }

                x = page.X - grid.MainRuler.Left; yFrom = page.Y; double xTo = page.Right + grid.MainRuler.Right;
                while (yFrom < page.Bottom)
                {
                    g.DrawLine(penMajor, x, yFrom, xTo, yFrom);
                    yFrom += step5;
                }
            }
        }
    }
}
