using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Drawing.ECG.Object;
using GARTEFEN.WildRose.Drawing.ECG.Utility;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WConst;
using GARTEFEN.WildRose.WEnum;
using System.Drawing;
using System.IO;

namespace GARTEFEN.WildRose.Drawing.ECG.Container
{
    /// <summary>Design: ECG pages from the EW_ECGDesign enum or a custom design file</summary>
    public class WDR_ECGDesign : WDR_Design
    {
        /// <summary>Id of the text that shows the speed and gains in use.</summary>
        const int C_Id_DisplayLabel = 1;

        static WDR_ECGDesign()
        {
            // Custom design files name these elements, so they must load through the factory.
            WDR_ObjectFactory.Register("ECGGrid", typeof(WDR_ObjECGGrid));
            WDR_ObjectFactory.Register("ECGPage", typeof(WDR_ObjECGPage));
        }

        /// <summary>
        /// Adds one A4 landscape page: patient and measurement header, the ECG grid and the ECG
        /// page object in the style of the design, and a footer with speed/gains and page number.
        /// </summary>
        public void SetECGDesign(EW_ECGDesign design)
        {
            var style = design switch
            {
                EW_ECGDesign.GARTEFEN_12Ch => WDR_ObjECGPage.ECGWaveStyle.Style12Ch,
                EW_ECGDesign.GARTEFEN_6Ch => WDR_ObjECGPage.ECGWaveStyle.Style6Ch,
                EW_ECGDesign.GARTEFEN_6Ch1Rh => WDR_ObjECGPage.ECGWaveStyle.Style6Ch1Rh,
                EW_ECGDesign.GARTEFEN_3Ch => WDR_ObjECGPage.ECGWaveStyle.Style3Ch,
                EW_ECGDesign.GARTEFEN_3Ch3Rh => WDR_ObjECGPage.ECGWaveStyle.Style3Ch3Rh,
                _ => WDR_ObjECGPage.ECGWaveStyle.Style3Ch1Rh,
            };

            var page = new WDR_Page
            {
                Unit = GraphicsUnit.Millimeter,
                Size = CW_Drawing.PageSize_A4L,
            };

            // Header: patient, then the main intervals and axes
            AddValue(page, 10, 5, "ID", (int)WME_Patient.ValueIDs.ID, null, 12, 50);
            AddValue(page, 10, 11, "Name", (int)WME_Patient.ValueIDs.Name, null, 12, 50);
            AddValue(page, 10, 17, "Date", (int)WME_Study.ValueIDs.TestStartDate, null, 12, 50);
            AddValue(page, 90, 5, "HR", (int)WME_ECGDoc.ValueIDs.HeartRate, "bpm", 15, 12);
            AddValue(page, 90, 11, "PR", (int)WME_ECGDoc.ValueIDs.PRInterval, "ms", 15, 12);
            AddValue(page, 90, 17, "QRS", (int)WME_ECGDoc.ValueIDs.QRSDuration, "ms", 15, 12);
            AddValue(page, 90, 23, "QT", (int)WME_ECGDoc.ValueIDs.QTInterval, "ms", 15, 12);
            AddValue(page, 140, 5, "QTcB", (int)WME_ECGDoc.ValueIDs.QTcB, "ms", 15, 12);
            AddValue(page, 140, 11, "P Axis", (int)WME_ECGDoc.ValueIDs.PAxis, "°", 15, 12);
            AddValue(page, 140, 17, "R Axis", (int)WME_ECGDoc.ValueIDs.RAxis, "°", 15, 12);
            AddValue(page, 140, 23, "T Axis", (int)WME_ECGDoc.ValueIDs.TAxis, "°", 15, 12);

            // ECG grid and waves share one rectangle, so the waves sit on the grid.
            var bounds = new RectangleF(10, 32, 277, 170);
            page.Objects.Add(new WDR_ObjECGGrid { Unit = GraphicsUnit.Millimeter, Bounds = bounds });
            page.Objects.Add(new WDR_ObjECGPage { Unit = GraphicsUnit.Millimeter, Bounds = bounds, WaveStyle = style });

            // Footer
            page.Objects.Add(new WDR_ObjText
            {
                Id = C_Id_DisplayLabel,
                Unit = GraphicsUnit.Millimeter,
                Bounds = new RectangleF(10, 203, 150, 5),
            });
            var pageNo = new WDR_ObjText
            {
                ValueId = (int)WDR_Page.ValueIDs.PageNo,
                Unit = GraphicsUnit.Millimeter,
                Bounds = new RectangleF(247, 203, 40, 5),
            };
            pageNo.Text.Format = "Page {0}";
            pageNo.Text.Style = new WDR_TextStyle { HorizontalAlign = StringAlignment.Far };
            page.Objects.Add(pageNo);

            Pages.Add(page);
        }

        private static void AddValue(WDR_Page page, float x, float y, string label, int valueId, string? unit, float labelWidth, float valueWidth)
        {
            var value = new WDR_ObjValue
            {
                Unit = GraphicsUnit.Millimeter,
                X = x,
                Y = y,
                Height = 5,
                ValueId = valueId,
                LabelWidth = labelWidth,
                ValueWidth = valueWidth,
                UnitWidth = unit == null ? 0 : 10,
                Font = new WDR_Font { Size = 9 },
            };
            value.LabelText.Text = label;
            value.ValueText.Style = new WDR_TextStyle { Color = Color.DarkBlue, HorizontalAlign = StringAlignment.Far };
            value.UnitText.Text = unit == null ? null : " " + unit;
            page.Objects.Add(value);
        }

        /// <summary>
        /// Hands the document's ECG data and the display info to every ECG page object, and shows
        /// the speed and gains in the display label, before the values are refreshed.
        /// </summary>
        protected override void OnPrepareDataSource(WDR_DataSource data)
        {
            if (data is not WDR_ECGDataSource ecgDS)
            {
                return;
            }

            var info = ecgDS.DisplayInfo;
            foreach (var page in Pages)
            {
                foreach (var obj in page.Objects)
                {
                    if (obj is WDR_ObjECGPage ecgPage)
                    {
                        ecgPage.ECGData = ecgDS.Document?.ECGData;
                        ecgPage.DisplayInfo = info;
                    }
                    else if (obj is WDR_ObjText text && obj.Id == C_Id_DisplayLabel)
                    {
                        text.Text.Text = WDU_ECGDraw.SpeedLabel(info.Speed, true) + "  Limb " + WDU_ECGDraw.GainLabel(info.LimbGain, true)
                                       + "  Chest " + WDU_ECGDraw.GainLabel(info.ChestGain, true);
                    }
                }
            }
        }

        /// <summary>Factory: render an ECG doc to Bitmap with a custom design file or a built-in design</summary>
        public static WC_Result CreateECGImage(WME_ECGDoc doc, WDR_ECGDisplayInfo displayInfo, EW_ECGDesign ecgDesign,
                                               string? customDesignPath, int pixelsPerMM, out Bitmap image)
        {
            // The out image stays null on every failure path.
            image = null;
            try
            {
                var design = new WDR_ECGDesign();
                if (File.Exists(customDesignPath))
                {
                    var result = design.OpenFromFile(customDesignPath);
                    if (result.IsFailed)
                    {
                        return result;
                    }
                }
                else
                {
                    design.SetECGDesign(ecgDesign);
                }

                var dataSource = new WDR_ECGDataSource
                {
                    Document = doc,
                    DisplayInfo = displayInfo ?? new WDR_ECGDisplayInfo(),
                };
                design.RefreshData(dataSource);
                image = design.RenderPage(0, pixelsPerMM);

                return WC_Result.Ok();
            }
            catch (System.Exception e)
            {
                return WC_Result.Fail(e);
            }
        }
    }
}
