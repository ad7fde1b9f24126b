/*
 * Renders a 12-lead ECG report into a PDF page as a 3×4 panel layout plus a rhythm strip that
 * spans every sample. Draw_3Ch1Rh takes the object's rectangle, less a 7 mm margin top and bottom,
 * and splits it into four equal rows. Rows one to three hold four panels, each showing a quarter
 * of the samples, and row four draws one chosen channel across all samples. Sample-to-point scales
 * come from WDU_ECGDraw, using paper speed and separate limb and chest gains. DrawWave plots the
 * samples as a polyline, and gain calibration bars are drawn at the row ends.
 */
using PdfSharp.Drawing;
using System.Drawing;

using GARTEFEN.WildRose.Drawing;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.ECG.Object;
using GARTEFEN.WildRose.Drawing.Support;

using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.Drawing.ECG.Utility;

using GARTEFEN.WildRose.PDF.Utility;

using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.PDF.Object
{
    public class WPDF_ECGPage : IWPDF_Object
    {
        private const float C_ECGMargin = 7f;
        private const float C_ECGOffseY = 3f;

        public void WritePDF(XGraphics g, WDR_Object obj)
        {
            if (!obj.Visible || obj is not WDR_ObjECGPage page) return;

            // Any other wave style leaves the page empty.
            if (page.WaveStyle == WDR_ObjECGPage.ECGWaveStyle.Style3Ch1Rh)
            {
                Draw_3Ch1Rh(g, page);
            }
        }

        private void Draw_3Ch1Rh(XGraphics g, WDR_ObjECGPage page)
        {
            var draw = WPDF_Helper.ToRect(page.X, page.Y, page.Width, page.Height, page.Unit);

            float mm = WPDF_Helper.ToPoint(1, GraphicsUnit.Millimeter);  // 1mm = 2.835pt
            float mm4 = mm * 4f;
            float limit7 = C_ECGMargin * mm;
            float offsetY = C_ECGOffseY * mm;
            // Example: a 200 mm tall rectangle gives (200 − 14) / 4 = 46.5 mm per row.
            float rowHeight = (float)(draw.Height - limit7 - limit7) / 4f;

            // startY is the baseline of the first row: that row's centre pushed 3 mm further down.
            // Every later row steps from it by rowHeight.
            float startX, startY = (float)(draw.Top + limit7 + offsetY + rowHeight / 2f);
            float ratioX, ratioY, ratioChestY, panelWidth, wavePanelWidth;
            int duration1, totalSamples;

            if (page.ECGData != null)
            {
                totalSamples = page.ECGData.SampleCount;
                // Integer division: each of the four panels in a row takes totalSamples / 4
                // samples. With 5002 samples each panel shows 1250, and the last two samples
                // appear only in the rhythm strip.
                duration1 = totalSamples / 4;
                ratioX = WDU_ECGDraw.CalcRatioX(mm, page.ECGData.SamplingRate, page.DisplayInfo.Speed);
                panelWidth = totalSamples * ratioX;
                wavePanelWidth = duration1 * ratioX;

                ratioY = WDU_ECGDraw.CalcRatioY(mm, (float)page.ECGData.Amplitude, page.DisplayInfo.LimbGain);
                ratioChestY = WDU_ECGDraw.CalcRatioY(mm, (float)page.ECGData.Amplitude, page.DisplayInfo.ChestGain);

                // Centres the full sample width horizontally in the rectangle; every row is laid
                // out from this x.
                startX = (float)draw.Left + ((float)draw.Width - panelWidth) / 2f;
            }
            else
            {
                totalSamples = 0;
                duration1 = 0;
                ratioX = 0;
                wavePanelWidth = 0;
                ratioY = 0;
                ratioChestY = 0;
                // Without data every scale and panel width is zero, so the 3×4 panels collapse
                // onto startX. The 250 mm width still centres the layout and places the rhythm
                // strip's right gain bar. No wave is drawn, because GetWave is never reached.
                panelWidth = 250 * mm;
                startX = (float)draw.Left + ((float)draw.Width - panelWidth) / 2f;
            }

            var wavePen = new XPen(WPDF_Helper.ToColor(page.WavePen.Color), WPDF_Helper.ToPoint(page.WavePen.Width, GraphicsUnit.World));
            var sepPen = new XPen(WPDF_Helper.ToColor(page.SeparatorPen.Color), WPDF_Helper.ToPoint(page.SeparatorPen.Width, GraphicsUnit.World));

            XFont lblFont = WPDF_Helper.CreateXFont(page.LabelText.Font ?? WDR_Font.DefaultFont);

            float y = startY;
            float x;

            // 4x3 (12 리드)
            for (int row = 0; row < 3; row++)
            {
                x = startX;
                for (int col = 0; col < 4; col++)
                {
                    // Leads are numbered down the columns: column 0 takes enum values 0–2 down the
                    // rows, column 1 takes 3–5, and so on up to 11. For example, row 1, column 2
                    // gives 1 + 6 = 7.
                    EW_ECGLead lead = (EW_ECGLead)(row + col * 3);

                    // 이득 그리기
                    if (col == 0) DrawGainBarLeft(g, page, x, y, mm);

                    WME_ECGWave wave = page.ECGData?.GetWave(lead);
                    // Chest leads use the chest-gain vertical scale and all other leads the
                    // limb-gain scale.
                    float lim = lead.IsChest() ? ratioChestY : ratioY;
                    // Each panel plots its own quarter of the samples, starting at duration1 ×
                    // col, but draws it from its own x. The four columns therefore follow one
                    // another in time.
                    DrawWave(g, wavePen, x, y, ratioX, lim, wave, startIdx: duration1 * col, duration: duration1);

                    // 라벨
                    if (page.ShowLabel)
                    {
                        var lblBrush = new XSolidBrush(WPDF_Helper.ToColor(page.LabelText.Style?.Color ?? Color.Green));
                        XStringFormat lblFormat = WPDF_Helper.ToStyle(
                            page.LabelText.Style?.HorizontalAlign,
                            page.LabelText.Style?.VerticalAlign
                        );

                        // The label box is 10 mm × 3 mm, placed 1 mm right of the panel start and
                        // 2 mm below the baseline.
                        g.DrawString(
                            lead.GetDescription(),
                            lblFont, lblBrush,
                            new XRect(x + mm, y + mm * 2, mm * 10, mm * 3),
                            lblFormat
                        );
                    }

                    // 구분선
                    if (col != 0)
                    {
                        // Separators mark the boundary between adjacent panels, 4 mm above and
                        // below the baseline; the first column gets none.
                        g.DrawLine(sepPen, x, (float)(y - mm4), x, y + mm4);
                    }

                    // 이득 그리기
                    if (col == 3) DrawGainBarRight(g, page, x + wavePanelWidth, y, mm);

                    x += wavePanelWidth; // 다음 패널 시작점
                }
                y += rowHeight;
            }

            // 4번째 행 (Rhythm)
            x = startX;
            // The rhythm row lies three row heights below the first baseline.
            y = (float)(startY + 3 * rowHeight);

            // 이득 그리기
            DrawGainBarLeft(g, page, x, y, mm);

            var ch1 = page.ECGData?.GetWave(page.DisplayInfo.RhythmCh1);
            float chLimi = page.DisplayInfo.RhythmCh1.IsChest() ? ratioChestY : ratioY;
            // The rhythm strip plots every sample from index 0, so its drawn width equals
            // panelWidth.
            DrawWave(g, wavePen, x, y, ratioX, chLimi, ch1, startIdx: 0, duration: totalSamples);

            if (page.ShowLabel)
            {
                var lblBrush = new XSolidBrush(WPDF_Helper.ToColor(page.LabelText.Style?.Color ?? Color.Green));
                XStringFormat lblFormat = WPDF_Helper.ToStyle(
                    page.LabelText.Style?.HorizontalAlign,
                    page.LabelText.Style?.VerticalAlign
                );

                g.DrawString(
                    page.DisplayInfo.RhythmCh1.GetDescription(),
                    lblFont, lblBrush,
                    new XRect(x + mm, y + mm * 2, mm * 10, mm * 3),
                    lblFormat
                );
            }

            // 이득 그리기
            DrawGainBarRight(g, page, x + panelWidth, y, mm);
        }

        private static void DrawWave(
            XGraphics g,
            XPen wavePen,
            float x, float y,
            float ratioX, float ratioY,
            WME_ECGWave wave,
            int startIdx,
            int duration
        )
        {
            // A missing channel, or a channel without sample data, draws nothing.
            if (wave == null || wave.WaveData == null)
                return;

            XPoint[] pts = BuildWavePoints(x, y, ratioX, ratioY, wave, startIdx, duration);
            g.DrawLines(wavePen, pts);
        }

        /// <summary>
        /// Maps samples startIdx … startIdx + duration − 1 to points. x advances ratioX per sample
        /// from the panel start, and y is the baseline minus sample × ratioY, so positive values
        /// rise on the page. The caller must keep startIdx + duration within WaveData.
        /// </summary>
        private static XPoint[] BuildWavePoints(
            float x, float y,
            float ratioX, float ratioY,
            WME_ECGWave wave,
            int startIdx,
            int duration
        )
        {
            var pts = new XPoint[duration];
            var data = wave.WaveData;
            if (data == null) return pts;

            int cnt = 0;
            for (int i = startIdx;i < startIdx + duration;i++)
            {
                pts[cnt] = new XPoint(x + cnt * ratioX, y - data[i] * ratioY);
                cnt++;
            }
            return pts;
        }

        private void DrawGainBarLeft(XGraphics g, WDR_ObjECGPage page, float x, float y, float mm)
        {
            if (!page.GainBar.ShowLeft)
                return;

            // With Overlay the bar sits inside the panel, Margin mm right of its start; otherwise
            // it sits Offset mm to the left, outside the wave.
            float gx = page.GainBar.Overlay
                    ? x + (float)page.GainBar.Margin * mm
                    : x - (float)page.GainBar.Offset * mm;
            // The bar's base line sits 3 mm below the row baseline.
            float gy = y + (3 * mm);

            DrawGainBar(g, page, gx, gy, mm);
        }

        private void DrawGainBarRight(XGraphics g, WDR_ObjECGPage page, float x, float y, float mm)
        {
            if (!page.GainBar.ShowRight)
                return;

            // Mirrors the left bar: an overlaid bar moves Offset mm back into the panel, otherwise
            // it goes Margin mm past the panel's end.
            float gx = page.GainBar.Overlay
                    ? x - (float)page.GainBar.Offset * mm
                    : x + (float)page.GainBar.Margin * mm;
            float gy = y + (3 * mm);

            DrawGainBar(g, page, gx, gy, mm);
        }

        /// <summary>
        /// Draws the calibration pulse as one polyline: a foot, a rise by the limb-gain height, a
        /// flat top Body mm wide, a fall back to the base, then a second foot. Both heights come
        /// from WDU_ECGDraw.GainMM.
        /// </summary>
        private void DrawGainBar(XGraphics g, WDR_ObjECGPage page, float x, float y, float mm)
        {
            XPen p = new(WPDF_Helper.ToColor(page.GainBar.GainPen.Color), WPDF_Helper.ToPoint(page.GainBar.GainPen.Width, GraphicsUnit.World));

            float body = page.GainBar.Body * mm;
            float body2 = body / 2f;
            float foot = page.GainBar.Foot * mm;

            float amp = WDU_ECGDraw.GainMM(page.DisplayInfo.LimbGain) * mm;
            float ampChest = WDU_ECGDraw.GainMM(page.DisplayInfo.ChestGain) * mm;

            // When the two gains differ, the top is split in half: the first half at limb height,
            // the second at chest height. Example with amp 10 mm and ampChest 5 mm: at the
            // midpoint the line drops 10 − 5 = 5 mm, leaving the second half 5 mm above the base
            // before the final fall.
            if (page.DisplayInfo.LimbGain != page.DisplayInfo.ChestGain)
            {
                XPoint[] points = new XPoint[8];
                points[0] = new XPoint(x, y);
                points[1] = new XPoint(points[0].X + foot, points[0].Y);
                points[2] = new XPoint(points[1].X, points[1].Y - amp);
                points[3] = new XPoint(points[2].X + body2, points[2].Y);
                points[4] = new XPoint(points[3].X, points[3].Y + (amp - ampChest));
                points[5] = new XPoint(points[2].X + body, points[4].Y);
                points[6] = new XPoint(points[5].X, points[5].Y + ampChest);
                points[7] = new XPoint(points[6].X + foot, points[6].Y);

                g.DrawLines(p, points);
            }
            else
            {
                XPoint[] points = new XPoint[6];
                points[0] = new XPoint(x, y);
                points[1] = new XPoint(points[0].X + foot, points[0].Y);
                points[2] = new XPoint(points[1].X, points[1].Y - amp);
                points[3] = new XPoint(points[2].X + body, points[2].Y);
                points[4] = new XPoint(points[3].X, points[3].Y + amp);
                points[5] = new XPoint(points[4].X + foot, points[4].Y);

                g.DrawLines(p, points);
            }
        }
    }
}
