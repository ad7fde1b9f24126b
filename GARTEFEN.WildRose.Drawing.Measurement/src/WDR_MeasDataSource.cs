using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Medical.Document;

namespace GARTEFEN.WildRose.Drawing.Measurement.Container;

/// <summary>Data source: encapsulates our measurement doc and exposes values via GetValue</summary>
public class WDR_MeasDataSource : WDR_DataSource
{
    public WME_MeasurementDoc Document { get; set; }

    /// <summary>
    /// A null Document yields a null value instead of throwing.
    /// </summary>
    public override string GetValue(int valueId) => Document?.GetValue(valueId);
}
