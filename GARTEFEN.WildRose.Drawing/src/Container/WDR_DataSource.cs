namespace GARTEFEN.WildRose.Drawing.Container;

/// <summary>Data source: hands values to page objects by their ValueId</summary>
public abstract class WDR_DataSource
{
    public abstract string GetValue(int valueId);
}
