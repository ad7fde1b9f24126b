/*
 * Lays out one millimetre-sized measurement page: an italic bold title, a two-row header table
 * with patient ID, name, test date and time, then one label/value/unit row per measurement node,
 * stacked downward from y 21 and indented by tree depth. The constructor builds a header with
 * empty values. Each OnRefreshMeasurement call clears every object and rebuilds the header and
 * rows from the document, then widens the page if needed and sets its height to fit the rows.
 */
using System.Drawing;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Support;
using GARTEFEN.WildRose.Medical.Document;
using GARTEFEN.WildRose.Medical.Entity;

namespace GARTEFEN.WildRose.Drawing.Measurement.Container;

public class WDR_MeasPage_GARTEFEN : WDR_MeasPage
{
    const float C_HeaderLabel = 14;
    const float C_HeaderValue = 23;
    const float C_MinimumWidth = 80;
    const float C_MeasurementTopY = 21;

    const float C_MinimumHeight = 24;
    const float C_DepthIndent = 5;

    const float C_LabelWidth = 25;
    const float C_ValueWidth = 15;
    const float C_UnitWidth = 10;
    const float C_ItemWidth = C_LabelWidth + C_ValueWidth + C_UnitWidth;//50


    public WDR_MeasPage_GARTEFEN()
    {
        Unit = GraphicsUnit.Millimeter;
        Width = C_MinimumWidth;
        Height = C_MinimumHeight;

        // With a null document every header value is null, so the page starts with labels and
        // empty value cells.
        RefreshHeader(null);
    }

    protected override void OnRefreshMeasurement(WME_MeasurementDoc doc)
    {
        // Clearing first stops the constructor's or a previous refresh's header and rows from
        // being drawn twice.
        Objects.Clear();
        RefreshHeader(doc);
        RefreshMeasurement(doc.Measurement);
    }


    private WDR_ObjTable AddHeaderTable()
    {
        var measTable = new WDR_ObjTable
        {
            Unit = GraphicsUnit.Millimeter,
            X = 3,
            Y = 3,
        };
        WDR_Pen pen = new WDR_Pen();
        measTable.Border.SetAll(pen);
        measTable.Create(3, 4, C_HeaderLabel, 5);
        measTable.SetColWidth(1, C_HeaderValue);
        measTable.SetColWidth(3, C_HeaderValue);
        measTable.SetText(1, 0, "ID");
        measTable.SetText(1, 2, "NAME");
        measTable.SetText(2, 0, "DATE");
        measTable.SetText(2, 2, "TIME");
        Objects.Add(measTable);
        return measTable;
    }

    private void RefreshHeader(WME_MeasurementDoc? doc)
    {
        var title = new WDR_ObjText
        {
            Unit = GraphicsUnit.Millimeter,
            X = 3,
            Y = 3,
            Height = 5,
            Width = C_MinimumWidth
        };
        // Title text comes from the document's generic value lookup, so a missing study note
        // leaves the title empty.
        title.Text.Text = doc?.GetValue(WME_MedicalDoc.C_ValueId_StudyNote);
        title.Text.Font = new WDR_Font { Style = FontStyle.Italic | FontStyle.Bold };
        Objects.Add(title);

        var measTable = new WDR_ObjTable
        {
            Unit = GraphicsUnit.Millimeter,
            X = 3,
            Y = 8,
        };
        WDR_Pen pen = new WDR_Pen();
        measTable.Border.SetAll(pen);
        measTable.Create(2, 4, C_HeaderLabel, 5);
        measTable.SetColWidth(1, C_HeaderValue);
        // Columns 1 and 3 hold the values, so only they get the wider C_HeaderValue width.
        measTable.SetColWidth(3, C_HeaderValue);

        SetHeaderLabel(measTable, 0, 0, "ID");
        SetHeaderValue(measTable, 0, 1, doc?.Patient.Id);
        SetHeaderLabel(measTable, 0, 2, "NAME");
        SetHeaderValue(measTable, 0, 3, doc?.Patient.Name.FullName);

        SetHeaderLabel(measTable, 1, 0, "DATE");
        SetHeaderValue(measTable, 1, 1, doc?.Study.TestStartDate.ToString("yyyy-MM-dd"));
        SetHeaderLabel(measTable, 1, 2, "TIME");
        SetHeaderValue(measTable, 1, 3, doc?.Study.TestStartDate.ToString("HH:mm"));
        Objects.Add(measTable);
    }

    private static void SetHeaderLabel(WDR_ObjTable table, int row, int col, string text)
    {
        var cell = table.GetCell(row, col);
        // A cell outside the table is skipped silently rather than failing.
        if (cell is null) return;
        cell.Text.Font = new WDR_Font { Style = FontStyle.Bold };
        cell.Text.Style = new WDR_TextStyle { HorizontalAlign = StringAlignment.Center };
        cell.Text.Text = text;
    }

    private static void SetHeaderValue(WDR_ObjTable table, int row, int col, string? text)
    {
        var cell = table.GetCell(row, col);
        if (cell is null) return;
        // The leading space pads only non-empty values; null or empty text is stored unchanged.
        if (!string.IsNullOrEmpty(text)) text = " " + text;
        cell.Text.Font = new WDR_Font { Style = FontStyle.Bold };
        cell.Text.Style = new WDR_TextStyle { Color = Color.DarkBlue };
        cell.Text.Text = text;
    }

    private void RefreshMeasurement(WME_Measurement meas)
    {
        var cnt = meas.GetChildCount(true);
        // Any node count of zero or less, or a reduced depth of zero or less, leaves no rows and
        // resets the page to its minimum height.
        var depth = meas.GetChildDepth() - 1;
        if (cnt <= 0 || depth <= 0)
        {
            Height = C_MinimumHeight;
            return;
        }

        // Example: reduced depth 2 gives 3 + 10 + 50 + 3 = 66, under the 80 minimum, so the width
        // stays; depth 6 gives 86 and widens the page.
        var width = 3 + depth * C_DepthIndent + C_ItemWidth + 3;
        
        float curY = C_MeasurementTopY;
        foreach (var child in meas.Children)
        {
            curY = DeployMeasurementToTable(child, 3, curY);
        }
        // Width only ever grows here and is never reset on refresh.
        if (width > Width) Width = width;
        // Example: four rows of 5 mm give 21 + 20 + 3 = 44.
        Height = curY + 3;
    }

    /// <summary>
    /// Places the node, then its children depth-first below it, and returns the y just under the
    /// last row placed.
    /// </summary>
    private float DeployMeasurementToTable(WME_Measurement meas, float x, float y)
    {
        var measTable = new WDR_ObjValue
        {
            Unit = GraphicsUnit.Millimeter,
            X = x,
            Y = y,
            Height = 5,
            LabelWidth = C_LabelWidth,
            ValueWidth = C_ValueWidth,
            UnitWidth = C_UnitWidth,
        };

        measTable.LabelText.Text = meas.Name;
        measTable.ValueText.Text = meas.Value;
        measTable.UnitText.Text = meas.Unit;
        Objects.Add(measTable);
        y += measTable.Height;

        foreach (var child in meas.Children)
        {
            // Each nesting level shifts the row right by C_DepthIndent and continues from the
            // running y.
            y = DeployMeasurementToTable(child, x + C_DepthIndent, y);
        }
        return y;
    }
}
