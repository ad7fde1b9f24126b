/*
 * Checks that a one-page design XML with one object of each kind opens, and that saving and
 * reopening it gives a stable result. It also fills value fields from a data source and renders
 * the page to a bitmap whose colors are sampled at known millimetre positions. Invalid designs
 * must fail through the returned result instead of throwing. Rendering at scale 4 gives 4 pixels
 * per millimetre, which Is uses to turn millimetres into pixels.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GARTEFEN.WildRose.Drawing.Container;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WEnum;

namespace Drawing.Tests;

public class DesignTests
{
    /// <summary>
    /// A 100 × 60 mm page. The Value object's valueId 5 is filled by TestSource, and the Text
    /// object's valueId 90001 fills its "Page {0}" format.
    /// </summary>
    const string C_Design = """
        <?xml version="1.0" encoding="utf-8"?>
        <GARTEFENDesignDocument><Document><Pages>
          <Page width="100" height="60" unit="Millimeter" backColor="White"><Objects>
            <Box id="1" unit="Millimeter" x="5" y="5" width="20" height="10">
              <Text><Text><Line text="BOX"/></Text></Text>
              <Pen color="Black" width="1"/><Brush type="Solid" foreColor="Red"/>
            </Box>
            <Ellipse unit="Millimeter" x="30" y="5" width="20" height="10"><Pen color="Blue" width="2"/><Brush type="Solid" foreColor="Lime"/></Ellipse>
            <Line unit="Millimeter" x1="5" y1="20" x2="95" y2="20"><Pen color="Black" width="3"/></Line>
            <Polyline unit="Millimeter"><Pen color="Magenta" width="2"/><Point x="60" y="5"/><Point x="70" y="15"/><Point x="80" y="5"/></Polyline>
            <Polygon unit="Millimeter"><Pen color="Black" width="1"/><Point x="5" y="25"/><Point x="25" y="25"/><Point x="15" y="45"/><Brush type="Solid" foreColor="Blue"/></Polygon>
            <Table unit="Millimeter" x="30" y="25">
              <RowHeights>5,5</RowHeights><ColumnWidths>15,20</ColumnWidths>
              <Border><Top color="Black" width="1"/><Bottom color="Black" width="1"/><InnerHorz color="Black" width="1"/></Border>
              <Cell row="0" col="0" backColor="Yellow"><Text><Text><Line text="ID"/></Text></Text></Cell>
            </Table>
            <Value unit="Millimeter" x="70" y="25" height="5" labelWidth="10" valueWidth="10" unitWidth="8" valueId="5">
              <Label><Text><Line text="HR"/></Text></Label><Unit><Text><Line text="bpm"/></Text></Unit>
            </Value>
            <Text unit="Millimeter" x="70" y="50" width="25" height="5" valueId="90001"><Text><Format><Line text="Page {0}"/></Format></Text></Text>
          </Objects></Page>
        </Pages></Document></GARTEFENDesignDocument>
        """;

    class TestSource : WDR_DataSource
    {
        /// <summary>
        /// Only id 5 has a value; every other id gets null.
        /// </summary>
        public override string GetValue(int valueId) => valueId == 5 ? "72" : null;
    }

    /// <summary>
    /// Millimetres × 4, truncated: (22, 7) samples pixel (88, 28). ARGB is compared, so a named
    /// color and an equal-valued color match.
    /// </summary>
    static bool Is(Bitmap bmp, float xmm, float ymm, Color c) => bmp.GetPixel((int)(xmm * 4), (int)(ymm * 4)).ToArgb() == c.ToArgb();

    [Fact]
    public void DesignXml_OpensSavesAndRendersWithValues()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "drawing_tests_" + Path.GetRandomFileName())).FullName;
        var path = Path.Combine(dir, "design.xml");
        // TrimStart removes the newline and indentation before the XML declaration, which must
        // come first in the file.
        File.WriteAllText(path, C_Design.TrimStart());

        var design = new WDR_Design();
        Assert.True(design.OpenFromFile(path).IsSuccess);
        var objs = design.Pages[0].Objects;
        // Objects come back in document order.
        Assert.Equal(["Box", "Ellipse", "Line", "Polyline", "Polygon", "Table", "Value", "Text"], objs.Select(o => o.ElementName));
        var table = (WDR_ObjTable)objs[5];
        // The width of 35 is the sum of the column widths, 15 + 20.
        Assert.Equal((2, 2, 35f), (table.RowCount, table.ColumnCount, table.Width));
        Assert.Equal("ID", table.GetCell(0, 0).Text.Text);

        // Saving and reopening gives the same document again.
        var saved = Path.Combine(dir, "saved.xml");
        Assert.True(design.SaveAsFile(saved).IsSuccess);
        var again = new WDR_Design();
        Assert.True(again.OpenFromFile(saved).IsSuccess);
        var saved2 = Path.Combine(dir, "saved2.xml");
        Assert.True(again.SaveAsFile(saved2).IsSuccess);
        // Comparing two saves checks that a save and reopen gives the same file, independent of
        // how the hand-written input was formatted.
        Assert.Equal(File.ReadAllText(saved), File.ReadAllText(saved2));

        again.RefreshData(new TestSource());
        Assert.Equal("72", ((WDR_ObjValue)again.Pages[0].Objects[6]).ValueText.Text);
        // The format gets 1 for the first page.
        Assert.Equal("Page 1", ((WDR_ObjText)again.Pages[0].Objects[7]).Text.FormattedText);

        using var bmp = again.RenderPage(0, 4);
        // 100 × 60 mm at 4 pixels per millimetre gives 400 × 240 pixels.
        Assert.Equal((400, 240), (bmp.Width, bmp.Height));
        Assert.True(Is(bmp, 22, 7, Color.Red));          // box fill
        Assert.True(Is(bmp, 40, 10, Color.Lime));        // ellipse fill
        Assert.True(Is(bmp, 50, 20, Color.Black));       // line
        Assert.True(Is(bmp, 15, 30, Color.Blue));        // polygon fill
        // The table starts at (30, 25): x 40 lies in column 0 (30–45) and y 26 in row 0 (25–30),
        // the yellow cell.
        Assert.True(Is(bmp, 40, 26, Color.Yellow));      // table cell background
        // The inner border lies at y 25 + 5 = 30, and x 50 falls in column 1 (45–65).
        Assert.True(Is(bmp, 50, 30, Color.Black));       // table inner horizontal border
        Assert.True(Is(bmp, 90, 40, Color.White));       // empty page
        Directory.Delete(dir, true);
    }

    [Fact]
    public void DesignXml_BadFilesFailWithoutThrowing()
    {
        // GetTempFileName creates an empty file, which finally deletes.
        var path = Path.GetTempFileName();
        try
        {
            var design = new WDR_Design();
            // Spline is not a known object element, so opening fails.
            File.WriteAllText(path, C_Design.TrimStart().Replace("<Polyline", "<Spline").Replace("</Polyline>", "</Spline>"));
            Assert.True(design.OpenFromFile(path).IsFailed);

            // A root element other than GARTEFENDesignDocument.
            File.WriteAllText(path, "<Other/>");
            Assert.True(design.OpenFromFile(path).IsFailed);
            Assert.True(design.OpenFromFile(path + ".missing").IsFailed);
            // After the failed opens there is no page to render. Assert.Throws requires exactly
            // System.Exception, not a subclass.
            Assert.Throws<System.Exception>(() => design.RenderPage(0));
        }
        finally { File.Delete(path); }
    }

}
