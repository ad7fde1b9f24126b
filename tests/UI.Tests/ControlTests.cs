/*
 * Exercises the list controls (WWC_ComboBox, WWC_ListBox and the SelectText extension on a plain
 * ComboBox), WWC_ImageBox fit and zoom, WWC_DecimalBox parsing and WIN_Func.ConvertImage. The list
 * tests fill boxes from EW_ImageFormat with InitializeEnums, in the order Png, Jpg, Bmp, Unknown,
 * and check selection by data with fallback to a default index.
 */
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Extension;
using GARTEFEN.WildRose.Windows.Utility;

namespace UI.Tests;

public class ListControlTests
{
    [Fact]
    public void SelectData_OnEmptyListOrMissingValue_SelectsDefaultOrNothing()
    {
        using var cbo = new WWC_ComboBox();
        // The designers call SelectData before any item is there.
        cbo.SelectData(EW_ImageFormat.Png, 0);
        // With no items nothing is selected, and GetSelectedData returns the default it was given.
        Assert.Equal(-1, cbo.SelectedIndex);
        Assert.Equal(EW_ImageFormat.Unknown, cbo.GetSelectedData(EW_ImageFormat.Unknown));

        cbo.InitializeEnums<EW_ImageFormat>();
        cbo.RemoveData(EW_ImageFormat.Unknown);
        Assert.Equal(-1, cbo.FindData(EW_ImageFormat.Unknown));
        cbo.SelectData(EW_ImageFormat.Bmp);
        Assert.Equal(EW_ImageFormat.Bmp, cbo.GetSelectedData<EW_ImageFormat>());
        // A value not in the list selects the default index: 0 picks Png, while 7 is out of range
        // and leaves nothing selected.
        cbo.SelectData(EW_ImageFormat.Unknown, 0);
        Assert.Equal(EW_ImageFormat.Png, cbo.GetSelectedData<EW_ImageFormat>());
        cbo.SelectData(EW_ImageFormat.Unknown, 7);
        Assert.Equal(-1, cbo.SelectedIndex);
    }

    [Fact]
    public void InsertDataSort_PutsItemBackInDataOrder()
    {
        using var lbx = new WWC_ListBox();
        lbx.InitializeEnums<EW_ImageFormat>();
        lbx.RemoveData(EW_ImageFormat.Jpg);
        // With true the item goes back by data order, between Png and Bmp at index 1, under its
        // new text.
        int index = lbx.InsertDataSort("JPEG", EW_ImageFormat.Jpg, true);
        Assert.Equal(1, index);
        Assert.Equal(new[] { "Png", "JPEG", "Bmp", "Unknown" }, lbx.Items.Cast<object>().Select(i => i.ToString()));
        // By text instead of data.
        lbx.InsertDataSort("Aa", EW_ImageFormat.Unknown, false);
        // Sorted by text, Aa comes before every other item.
        Assert.Equal("Aa", lbx.Items[0].ToString());
    }

    [Fact]
    public void GetSelectedData_OfPlainOrOtherTypedItem_GivesDefault()
    {
        using var cbo = new WWC_ComboBox();
        cbo.Items.Add("plain");
        cbo.AddData("9600", 9600);
        cbo.SelectedIndex = 0;
        // A plain string item has no data, so the default comes back.
        Assert.Equal(19200, cbo.GetSelectedData(19200));
        cbo.SelectedIndex = 1;
        // The item's data is an int, so asking with a string default gives that default, while an
        // int default returns 9600.
        Assert.Equal("none", cbo.GetSelectedData("none"));
        Assert.Equal(9600, cbo.GetSelectedData(19200));
    }

    [Fact]
    public void SelectText_FallsBackToDefaultIndex()
    {
        using var cbo = new ComboBox();
        cbo.Items.AddRange(new object[] { "*.*", "*.xml" });
        // A matching text is selected; otherwise the default index is used, and null with -1
        // clears the selection.
        cbo.SelectText("*.xml", 0);
        Assert.Equal(1, cbo.SelectedIndex);
        cbo.SelectText("*.pdf", 0);
        Assert.Equal(0, cbo.SelectedIndex);
        cbo.SelectText(null, -1);
        Assert.Equal(-1, cbo.SelectedIndex);
    }
}

public class ImageBoxTests
{
    [Fact]
    public void Fit_FollowsRotation_AndZoomStaysInSliderRange()
    {
        // A 200x50 image in a 100x100 frame fits by its wider side: 100 / 200 = 0.5.
        using var box = new WWC_ImageBox { Size = new Size(100, 100), Image = new Bitmap(200, 50) };
        box.Fit(WWC_ImageBox.EWWC_FitMode.Frame);
        Assert.Equal(0.5f, box.Zoom, 3);
        box.Rotate(90f);
        // After turning 90 degrees the image is 50x200 and fits by height, 100 / 200 = 0.5 again.
        box.Fit(WWC_ImageBox.EWWC_FitMode.Frame);
        Assert.Equal(0.5f, box.Zoom, 3);
        // The viewer's slider takes 1..800 (%).
        for (int i = 0; i < 40; i++) box.ZoomIn();
        // Forty ZoomIn calls stop at 8, the slider's 800%.
        Assert.Equal(8f, box.Zoom);
        box.Zoom = 0f;
        // Zero is clamped up to 0.01, the slider's 1%, and ResetView returns to 1.
        Assert.Equal(0.01f, box.Zoom);
        box.ResetView();
        Assert.Equal(1f, box.Zoom);
    }
}

public class DecimalBoxTests
{
    [Theory]
    [InlineData("12.5", 13, 12.5d)]
    [InlineData("abc", 0, 0d)]
    [InlineData("99999999999", int.MaxValue, 99999999999d)]
    public void Text_ReadsAsIntegerAndDouble(string text, int integer, double dbl)
    {
        using var box = new WWC_DecimalBox { Text = text };
        // 12.5 gives Integer 13 and Double 12.5; non-numeric text gives 0 for both; a value beyond
        // int gives int.MaxValue while Double keeps the full number.
        Assert.Equal(integer, box.Integer);
        Assert.Equal(dbl, box.Double);
    }
}

public class FuncTests
{
    [Fact]
    public void ConvertImage_ResizesToWidthAndWritesFormat()
    {
        // A private temp folder, deleted in finally.
        string dir = Path.Combine(Path.GetTempPath(), "uitests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string src = Path.Combine(dir, "src.png"), dest = Path.Combine(dir, "out.jpg");
            using (var bmp = new Bitmap(200, 100))
                bmp.Save(src, System.Drawing.Imaging.ImageFormat.Png);

            // A 200x100 image resized to width 50 keeps its aspect ratio, 50x25, and is written as
            // JPEG.
            Assert.True(WIN_Func.ConvertImage(src, EW_ImageFormat.Jpg, 80, 50, dest).IsSuccess);
            using (var img = Image.FromFile(dest))
            {
                Assert.Equal(new Size(50, 25), img.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, img.RawFormat.Guid);
            }
            // An Unknown format fails, as does a missing source file.
            Assert.True(WIN_Func.ConvertImage(src, EW_ImageFormat.Unknown, 80, 0, dest).IsFailed);
            Assert.True(WIN_Func.ConvertImage(Path.Combine(dir, "missing.png"), EW_ImageFormat.Png, 80, 0, dest).IsFailed);
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
