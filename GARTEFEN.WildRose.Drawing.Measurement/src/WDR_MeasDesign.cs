using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WClass;
using System.Drawing;

namespace GARTEFEN.WildRose.Drawing.Measurement.Container
{
    /// <summary>Design: pages from MeasurementDesign enum and RefreshData(data, page)</summary>
    public class WDR_MeasDesign : WDR_Design
    {
        
        public void SetMeasurementDesign(EW_MeasurementDesign design)
        {
            // Only the GARTEFEN design maps to a page; any other value adds no page, so
            // RenderPage(0) has nothing to render.
            var page = design switch
            {
                EW_MeasurementDesign.GARTEFEN_Default => (WDR_MeasPage)new WDR_MeasPage_GARTEFEN(),
                _ => null,
            };
            if (page is not null) Pages.Add(page);
        }

        /// <summary>Factory: render measurement doc to Bitmap</summary>
        public static WC_Result CreateMeasurementImage(WME_MeasurementDoc doc, EW_MeasurementDesign measDesign, int pixelsPerMM, out Bitmap image)
        {
            // The out image stays null on every failure path.
            image = null;
            try
            {
                var dataSource = new WDR_MeasDataSource
                {
                    Document = doc,
                };
                var design = new WDR_MeasDesign();
                design.SetMeasurementDesign(measDesign);
                // Data must be refreshed after the page is added, or the page never sees the
                // document.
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
