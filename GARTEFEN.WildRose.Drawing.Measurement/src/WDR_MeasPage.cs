using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Medical.Document;

namespace GARTEFEN.WildRose.Drawing.Measurement.Container;

/// <summary>
/// Measurement page: base class; parses measurement doc in RefreshData and updates component attributes.
/// </summary>
public abstract class WDR_MeasPage : WDR_Page
{
    protected WDR_MeasPage()
    {
    }

    protected abstract void OnRefreshMeasurement(WME_MeasurementDoc doc);

    public override void RefreshData(WDR_DataSource data, int pageIdx)
    {
        // Without a measurement document the page keeps its current objects and only the base
        // refresh runs.
        if (data is WDR_MeasDataSource mapDS && mapDS.Document != null)
        {
            // The measurement objects are rebuilt before the base refresh so that it runs over the
            // new objects.
            OnRefreshMeasurement(mapDS.Document);
        }
        base.RefreshData(data, pageIdx);
    }
}
