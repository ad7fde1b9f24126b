/*
 * Draws a printed ECG page in the three-channel, one-rhythm layout: three rows of four lead
 * segments plus one full-length rhythm strip, each row flanked by calibration marks showing the
 * limb and chest gains. WDR_GainBar holds the mark's geometry in millimetres and turns it into a
 * polyline. WDR_ObjECGPage splits the bounds into rows, scales samples with the ratios from
 * WDU_ECGDraw and hands each slice to DrawWave. Both classes persist to XML, the page writing its
 * display settings as attributes of its own node and its pacing-pulse values as a comma-separated
 * child element. Without ECGData the layout, marks and labels are still drawn but no traces.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.Drawing.ECG.Utility;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;
using GARTEFEN.WildRose.WInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;

namespace GARTEFEN.WildRose.Drawing.ECG.Object
{
    /// <summary>
    /// Calibration mark drawn beside each strip; lengths are in millimetres and are scaled by the
    /// pixels-per-millimetre value passed to the draw calls.
    /// </summary>
    public class WDR_GainBar : IW_XmlReadWrite
    {
        public float Body { get; set; } = 5f;           // (mm) '7'자 안쪽 직선 길이
        public float Foot { get; set; } = 2f;           // (mm) '7'자 하단 가로 길이
        public float Margin { get; set; } = 2f;         // (mm) 파형과의 간격
        public bool Overlay { get; set; } = false;      // 파형을 덮을지 여부
        public bool ShowLeft { get; set; } = true;      // 좌측 단위 표시 여부
        public bool ShowRight { get; set; } = true;     // 우측 단위 표시 여부
        public WDR_Pen GainPen { get; set; } = new WDR_Pen(Color.Blue, 2, DashStyle.Solid);

        /// <summary>
        /// Total horizontal room the mark takes; with the defaults this is 2 + 5 + 2 + 2 = 11 mm.
        /// </summary>
        public float Width => Foot + Body + Foot + Margin;

        /// <summary>
        /// How far the mark is moved clear of the wave: the full Width normally, zero when the mark
        /// overlays the wave.
        /// </summary>
        public float Offset => Overlay ? 0 : Width;

        public void Clear()
        {
            Body = 5;
            Foot = 2;
            Margin = 2;
            Overlay = false;
            ShowLeft = true;
            ShowRight = true;
            GainPen = new WDR_Pen(Color.Blue, 1, DashStyle.Solid);
        }

        #region ========== XmlIO ========== 

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            node.SetAttributeFloat("body", Body);
            node.SetAttributeFloat("foot", Foot);
            node.SetAttributeFloat("margin", Margin);
            node.SetAttributeBool("overaly", Overlay);
            node.SetAttributeBool("showLeft", ShowLeft);
            node.SetAttributeBool("showRight", ShowRight);

            node.WriteObject("Pen", GainPen);
        }

        public void ReadFromXml(XmlNode node)
        {
            // Clear runs first, yet each absent attribute then reads as 0 or false rather than
            // keeping the Clear value.
            Clear();

            Body = node.GetAttributeFloat("body", 0f);
            Foot = node.GetAttributeFloat("foot", 0f);
            Margin = node.GetAttributeFloat("margin", 0f);
            Overlay = node.GetAttributeBool("overaly", false);
            ShowLeft = node.GetAttributeBool("showLeft", false);
            ShowRight = node.GetAttributeBool("showRight", false);

            node.ReadObject("Pen", GainPen);
        }

        #endregion

        #region ========== ========== 

        public void DrawLeft(Graphics g, float x, float y, float mm, WDR_ECGDisplayInfo ecgDisplayInfo, float ppmm)
        {
            if (ShowLeft == false) return;
            // Without Overlay the mark is moved left by Offset, so it ends Margin before x; with
            // the defaults it spans x - 11 mm to x - 2 mm. With Overlay it starts Margin inside
            // the strip.
            x = Overlay ? x + Margin * mm : x - Offset * mm;
            // The mark's baseline sits 3 mm below the given wave baseline.
            y += 3.0F * mm;
            Draw(g, x, y, mm, ecgDisplayInfo, ppmm);
        }

        public void DrawRight(Graphics g, float x, float y, float mm, WDR_ECGDisplayInfo ecgDisplayInfo, float ppmm)
        {
            if (ShowRight == false) return;
            // Mirror of DrawLeft: normally the mark starts Margin past x; with Overlay, Offset is
            // zero, so the mark starts at x itself.
            x = Overlay ? x - Offset * mm : x + Margin * mm;
            y += 3.0F * mm;
            Draw(g, x, y, mm, ecgDisplayInfo, ppmm);
        }

        private void Draw(Graphics g, float x, float y, float mm, WDR_ECGDisplayInfo ecgDisplayInfo, float ppmm)
        {

            float body = Body * mm;
            float body_2 = body / 2;
            float foot = Foot * mm;
            // Pulse heights are each gain's millimetres per millivolt, so each step shows 1 mV at
            // its lead group's scale.
            float limb = WDU_ECGDraw.GainMM(ecgDisplayInfo.LimbGain) * mm;
            float chest = WDU_ECGDraw.GainMM(ecgDisplayInfo.ChestGain) * mm;

            PointF[] points;
            // With unequal gains the mark becomes a two-step pulse: the first half of Body at the
            // limb height, the second half at the chest height, then back to the baseline. For
            // example, limb 10 mm and chest 20 mm give a 10 mm step followed by a 20 mm step;
            // subtracting from y moves up on screen.
            if (ecgDisplayInfo.LimbGain != ecgDisplayInfo.ChestGain)
            {
                points = new PointF[]
                {
                    new PointF
                    {
                        // The Y sums below reduce to y - chest and y; for example, y - limb + limb
                        // - chest is simply y - chest.
                        X = x,
                        Y = y
                    },
                    new PointF
                    {
                        X = x + foot,
                        Y = y
                    },
                    new PointF
                    {
                        X = x + foot,
                        Y = y - limb
                    },
                    new PointF
                    {
                        X = x + foot + body_2,
                        Y = y - limb
                    },
                    new PointF
                    {
                        X = x + foot + body_2,
                        Y = y - limb + limb - chest
                    },
                    new PointF
                    {
                        X = x + foot + body,
                        Y = y - limb + limb - chest
                    },
                    new PointF
                    {
                        X = x + foot + body,
                        Y = y - limb + limb - chest + chest
                    },
                    new PointF
                    {
                        X = x + foot + body + foot,
                        Y = y - limb + limb - chest + chest
                    }
                };
            }
            else
            {
                // Equal gains give one rectangular pulse of height limb across the whole Body; y -
                // limb + chest returns to y because the two heights are the same.
                points = new PointF[]
                {
                    new PointF
                    {
                        X = x,
                        Y = y
                    },
                    new PointF
                    {
                        X = x + foot,
                        Y = y
                    },
                    new PointF
                    {
                        X = x + foot,
                        Y = y - limb
                    },
                    new PointF
                    {
                        X = x + foot + body,
                        Y = y - limb
                    },
                    new PointF
                    {
                        X = x + foot + body,
                        Y = y - limb + chest
                    },
                    new PointF
                    {
                        X = x + foot + body + foot,
                        Y = y - limb + chest
                    },
                };
            }



            using (Pen pen = GainPen.ToPen(g, ppmm))
            {
                g.DrawLines(pen, points);
            }
        }
        #endregion
    }


    public class WDR_ObjECGPage : WDR_Object2D
    {
        const float C_ECGMargin = 7f;           // (mm) ECG 파형 여백
        const float C_ECGOffseY = 3f;           // (mm) ECG 파형 하단부터의 기준

        public enum ECGWaveStyle
        {
            Style12Ch,                  // 12 Lead : 12채널 (rythem 없음)
            Style6Ch,                   // 6 Rythm : 6채널 (rythem 없음)
            Style6Ch1Rh,                // 6 Rythm : 6채널 + 1 Rythm
            Style3Ch,                   // 3 Rythm : 3채널 (rythem 없음)
            Style3Ch1Rh,                // 3 Rythm : 3채널 + 1 Rythm
            Style3Ch3Rh,                // 3 Rythm : 3채널 + 3 Rythm
        }


        public ECGWaveStyle WaveStyle { get; set; } = ECGWaveStyle.Style3Ch1Rh;    // ECG 페이지 배치 형태
        /// <summary>
        /// Its attributes are written on this page's own node, so their names must not clash with
        /// the base object's or the page's attributes.
        /// </summary>
        public WDR_ECGDisplayInfo DisplayInfo { get; set; } = new WDR_ECGDisplayInfo();

        public WDR_Pen WavePen { get; set; } = new WDR_Pen(Color.Black, 1, DashStyle.Solid);
        public WDR_Pen SeparatorPen { get; set; } = new WDR_Pen(Color.Blue, 2, DashStyle.Solid);
        /// <summary>
        /// A single text object serves every label; its Text is overwritten just before each draw.
        /// </summary>
        public WDR_Text LabelText { get; set; } = new WDR_Text()
        {
            Font = new WDR_Font()
            {
                Size = 9.0F,
                Style = FontStyle.Bold
            },
            Style = new WDR_TextStyle()
            {
                Color = Color.Green
            }
        };
        public WDR_GainBar GainBar { get; set; } = new WDR_GainBar();
        public bool ShowLabel { get; set; } = true;


        /// <summary>
        /// Integer values kept with the page and persisted by the XML methods below.
        /// </summary>
        public List<int> PacingPulse { get; set; } = new();
        public WDR_ObjECGPage() : base("ECGPage") { }
        /// <summary>
        /// May be null; drawing then uses a 250 mm placeholder strip width and skips every trace.
        /// </summary>
        public WME_ECGData ECGData { get; set; }

        #region ========== XmlIO ========== 

        public override void WriteToXml(XmlDocument doc, XmlNode node)
        {
            base.WriteToXml(doc, node);

            node.SetAttributeEnum("waveStyle", WaveStyle);
            node.SetAttributeBool("showLabel", ShowLabel);
            DisplayInfo.WriteToXml(doc, node);

            node.WriteObject("WavePen", WavePen);
            node.WriteObject("SeparatorPen", SeparatorPen);
            node.WriteObject("LabelText", LabelText);
            node.WriteObject("GainBar", GainBar);


            // --- 페이싱 펄스 데이터 (콤마 리스트로 저장)
            if (PacingPulse.Count > 0)
            {
                var pulseNode = doc.CreateElement("PacingPulse");
                pulseNode.InnerText = string.Join(",", PacingPulse);
                node.AppendChild(pulseNode);
            }
        }

        public override void ReadFromXml(XmlNode node)
        {
            base.ReadFromXml(node);

            WaveStyle = node.GetAttributeEnum("waveStyle", ECGWaveStyle.Style3Ch1Rh);
            ShowLabel = node.GetAttributeBool("showLabel", true);
            DisplayInfo.ReadFromXml(node);

            node.ReadObject("WavePen", WavePen);
            node.ReadObject("SeparatorPen", SeparatorPen);
            node.ReadObject("LabelText", LabelText);
            node.ReadObject("GainBar", GainBar);

            // --- 페이싱 펄스 데이터
            PacingPulse.Clear();

            // The XmlNode indexer returns the first child element with this name, or null when
            // there is none.
            string? s = node["PacingPulse"]?.InnerText;
            if (!string.IsNullOrEmpty(s))
            {
                foreach (var token in s.Split(new[] { ',' },
                                              StringSplitOptions.None))
                {
                    // Tokens that do not parse are dropped, so "10,,x,20" yields 10 and 20.
                    if (int.TryParse(token, out int pos))
                        PacingPulse.Add(pos);
                }
            }
        }
        #endregion

        #region ========== ========== 

        public override void OnDraw(Graphics g, float zoom, float ppmm)
        {
            // Dispatches on WaveStyle to a layout routine; Style3Ch1Rh goes to Draw_3Ch1Rh.
            switch (WaveStyle)
            {
                case ECGWaveStyle.Style3Ch1Rh:
                    Draw_3Ch1Rh(g, zoom, ppmm);
                    break;
            }
        }

        private void Draw_3Ch1Rh(Graphics g, float zoom, float ppmm)
        {
            RectangleF bounds = WDR_Util.ConvertRect(Bounds, Unit, g, zoom, ppmm);
            // From here on everything is in device pixels; m2ppmm is pixels per millimetre, and
            // margin and offsetY match the 7 mm and 3 mm page constants.
            float m2ppmm = WDR_Util.ConvertUnitZoom(1f, GraphicsUnit.Millimeter, g, zoom, ppmm);
            float mm_4 = 4f * m2ppmm;
            float margin = 7 * m2ppmm;
            float offsetY = 3 * m2ppmm;

            // The height left after the top and bottom margins is split into four rows: three lead
            // rows and the rhythm strip.
            float rows = (bounds.Height - margin - margin) / 4;
            float x;
            // First baseline: the middle of the first row, lowered by 3 mm. With a 200 mm height
            // each row is 46.5 mm and this baseline is 7 + 3 + 23.25 = 33.25 mm below the top.
            float y = bounds.Y + margin + offsetY + rows / 2;
            float top_ratio;
            float lim_ratio;
            float chs_ratio;
            float scw;
            float scw_d4;
            int count;
            int count_d4;

            if (ECGData != null)
            {
                count = ECGData.SampleCount;
                // Integer division: each column shows a quarter of the recording, and up to three
                // trailing samples are left out of the lead rows, while the rhythm strip shows all
                // count samples.
                count_d4 = count / 4;
                // top_ratio is pixels per sample; at 25 mm/s and 500 Hz a sample takes 0.05 mm, so
                // 5000 samples make a 250 mm strip and 62.5 mm columns.
                top_ratio = WDU_ECGDraw.CalcRatioX(m2ppmm, ECGData.SamplingRate, DisplayInfo.Speed);
                scw = count * top_ratio;
                scw_d4 = count_d4 * top_ratio;
                // Vertical pixels per sample unit, one ratio for limb leads and one for chest
                // leads.
                lim_ratio = WDU_ECGDraw.CalcRatioY(m2ppmm, (float)ECGData.Amplitude, DisplayInfo.LimbGain);
                chs_ratio = WDU_ECGDraw.CalcRatioY(m2ppmm, (float)ECGData.Amplitude, DisplayInfo.ChestGain);

                // The strip is centred horizontally within the bounds.
                x = bounds.Left + (bounds.Width - scw) / 2;
            }
            else
            {
                count = 0;
                count_d4 = 0;
                top_ratio = 0;
                lim_ratio = 0;
                chs_ratio = 0;
                // With no data scw_d4 is zero, so all four columns, their separators and the right
                // gain mark fall on x.
                scw_d4 = 0;
                scw = 250 * m2ppmm;
                x = bounds.Left + (bounds.Width - scw) / 2;
            }



            using (Pen wavePen = WavePen.ToPen(g, ppmm))
            using (Pen pen = SeparatorPen.ToPen(g, ppmm))
            {
                float cx, cy;
                float ratioY;

                cy = y;
                for (int leadRow = 0; leadRow < 3; leadRow++)
                {
                    cx = x;
                    int startIdx = 0;

                    for (int leadCol = 0; leadCol < 4; leadCol++)
                    {
                        // Column c of row r shows the lead whose enum value is r + 3c, so row 0
                        // uses values 0, 3, 6, 9 and row 2 uses 2, 5, 8, 11.
                        EW_ECGLead leadIdx = (EW_ECGLead)(leadRow + leadCol * 3);

                        if (leadCol == 0)
                            GainBar.DrawLeft(g, cx, cy, m2ppmm, DisplayInfo, ppmm);

                        // Null when ECGData is missing; DrawWave skips a null wave.
                        var ch = ECGData?.GetWave(leadIdx);

                        ratioY = WDU_ECGDraw.IsChest(leadIdx) ? chs_ratio : lim_ratio;
                        DrawWave(g, wavePen, cx, cy, top_ratio, ratioY, ch, startIdx, count_d4);
                        // startIdx advances per column and restarts at 0 each row, so column c
                        // always shows samples c*count_d4 up to (c+1)*count_d4 - 1 and the three
                        // rows stay time-aligned.
                        startIdx += count_d4;

                        if (ShowLabel)
                        {
                            LabelText.Text = leadIdx.GetDescription();
                            // Each label sits 1 mm right of its column start and 2 mm below the
                            // baseline.
                            LabelText.Draw(g, cx + m2ppmm, cy + m2ppmm * 2, zoom, ppmm);
                        }

                        // A separator reaching 4 mm above and below the baseline marks every
                        // column boundary except the strip's start.
                        if (leadCol != 0)
                        {
                            g.DrawLine(pen, cx, cy - mm_4, cx, cy + mm_4);
                        }

                        // cx + scw_d4 is the right end of the strip.
                        if (leadCol == 3)
                            GainBar.DrawRight(g, cx + scw_d4, cy, m2ppmm, DisplayInfo, ppmm);

                        cx += scw_d4;
                    }

                    cy += rows;
                }

                // The rhythm strip starts Offset mm right of the lead rows; with Overlay off,
                // DrawLeft subtracts that distance again, so its gain mark begins at x.
                cx = x + GainBar.Offset * m2ppmm;
                // Baseline of the fourth row.
                cy = y + 3 * rows;
                GainBar.DrawLeft(g, cx, cy, m2ppmm, DisplayInfo, ppmm);

                // ---- Rhythm ---------------------------
                var rw1 = ECGData?.GetWave(DisplayInfo.RhythmCh1);
                ratioY = WDU_ECGDraw.IsChest(DisplayInfo.RhythmCh1) ? chs_ratio : lim_ratio;
                // The rhythm trace draws all count samples from index 0 at the same horizontal
                // scale, so it spans scw.
                DrawWave(g, wavePen, cx, cy, top_ratio, ratioY, rw1, 0, count);
                if (ShowLabel)
                {
                    LabelText.Text = DisplayInfo.RhythmCh1.GetDescription();
                    LabelText.Draw(g, cx + m2ppmm, cy + m2ppmm * 2, zoom, ppmm);
                }
                GainBar.DrawRight(g, cx + scw, cy, m2ppmm, DisplayInfo, ppmm);
            }
        }

        private static void DrawWave(
            Graphics g,
            Pen wavePen,
            float x,
            float y,
            float ratioX,                     // mm 단위 X 비율
            float ratioY,                     // mm 단위 Y 비율
            WME_ECGWave wave,
            int startIdx, int duration)
        {

            // A null wave draws nothing, which keeps the layout usable before data is loaded.
            if (wave != null)
            {
                var points = BuildWavePoints(x, y, ratioX, ratioY, wave, startIdx, duration);
                g.DrawLines(wavePen, points);
            }
        }

        private static PointF[] BuildWavePoints(
            float x, float y,
            float ratioX,                // mm단위 X비율
            float ratioY,                // mm단위 Y비율
            WME_ECGWave wave,
            int startIdx, int duration)
        {
            // One point per sample; if WaveData is null the array comes back with every point at
            // the default 0,0.
            PointF[] points = new PointF[duration];
            var data = wave.WaveData;
            if (data != null)
            {
                int idx = startIdx;
                int outIdx = 0;
                while (idx < startIdx + duration)
                {
                    // X grows by ratioX per sample from the slice start, so each slice begins at x
                    // whatever startIdx is.
                    points[outIdx].X = x + outIdx * ratioX;
                    // Positive samples are drawn upward, as the gain mark rises.
                    points[outIdx].Y = y - data[idx] * ratioY;
                    idx++;
                    outIdx++;
                }
            }
            return points;
        }



        #endregion
    }
}
