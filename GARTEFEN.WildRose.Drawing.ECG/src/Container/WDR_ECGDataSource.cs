using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Drawing.ECG.Object;
using GARTEFEN.WildRose.Medical.Document;

namespace GARTEFEN.WildRose.Drawing.ECG.Container;

/// <summary>Data source: the ECG document and the speed/gains/rhythm leads to draw it with</summary>
public class WDR_ECGDataSource : WDR_DataSource
{
    public WME_ECGDoc Document { get; set; }
    public WDR_ECGDisplayInfo DisplayInfo { get; set; } = new WDR_ECGDisplayInfo();

    /// <summary>
    /// A null Document yields a null value instead of throwing.
    /// </summary>
    public override string GetValue(int valueId) => Document?.GetValue(valueId);
}
