/*
 * Holds a document as an ordered list of pages and moves it between an XML file, the screen and
 * image files. The static constructor maps each object element name to its type in
 * WDR_ObjectFactory, which WDR_Page.ReadFromXml uses to rebuild objects on load; it runs once,
 * before the first instance is created or a static member is used. Saving nests the pages under
 * GARTEFENDesignDocument, Document and Pages, and opening checks that same path before rebuilding
 * them. RefreshData fills object values page by page with a 1-based page number, and the output
 * methods render pages to bitmaps through WDR_Page.RenderToBitmap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.Utility;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WInterface;

namespace GARTEFEN.WildRose.Drawing.Container;

/// <summary>Design objects, support multiple pages</summary>
public class WDR_Design : IW_XmlReadWrite, IW_FileOpenSave
{
    /// <summary>
    /// WDR_Page.ReadFromXml throws XmlException for any element name that has no entry here, so a
    /// new object type can only be loaded once it is registered in this list.
    /// </summary>
    static WDR_Design()
    {
        WDR_ObjectFactory.Register(ObjectNames.Text, typeof(WDR_ObjText));
        WDR_ObjectFactory.Register(ObjectNames.Box, typeof(WDR_ObjBox));
        WDR_ObjectFactory.Register(ObjectNames.Line, typeof(WDR_ObjLine));
        WDR_ObjectFactory.Register(ObjectNames.Ellipse, typeof(WDR_ObjEllipse));
        WDR_ObjectFactory.Register(ObjectNames.Value, typeof(WDR_ObjValue));
        WDR_ObjectFactory.Register(ObjectNames.Polyline, typeof(WDR_ObjPolyline));
        WDR_ObjectFactory.Register(ObjectNames.Polygon, typeof(WDR_ObjPolygon));
        WDR_ObjectFactory.Register(ObjectNames.Table, typeof(WDR_ObjTable));
    }

    /// <summary>
    /// A loaded object element is matched against these keys by its local name, so changing a value
    /// stops files that use the old name from loading.
    /// </summary>
    public static class ObjectNames
    {
        public const string Text = "Text";
        public const string Box = "Box";
        public const string Line = "Line";
        public const string Ellipse = "Ellipse";
        public const string Value = "Value";
        public const string Polyline = "Polyline";
        public const string Polygon = "Polygon";
        public const string Table = "Table";
    }

    //-------------------------------------------------------------------------
    public WDR_PageCollection Pages { get; set; } = new WDR_PageCollection();

    #region Read/Write design

    /// <summary>
    /// Writes one Pages element with one Page child per page, in collection order, so ReadFromXml
    /// gets the pages back in the same order; each page fills its own element with its attributes
    /// and objects.
    /// </summary>
    public virtual void WriteToXml(XmlDocument doc, XmlNode node)
    {
        var pagesNode = doc.CreateElement("Pages");
        node.AppendChild(pagesNode);

        foreach (var page in Pages)
        {
            var pageNode = doc.CreateElement("Page");
            pagesNode.AppendChild(pageNode);
            page.WriteToXml(doc, pageNode);
        }
    }

    /// <summary>
    /// Pages are cleared first, so input with no Pages element leaves zero pages rather than the
    /// old ones. Only direct children that are elements named Page are read; whitespace, comments
    /// and other elements are skipped. If a page throws, the exception propagates and Pages keeps
    /// only the pages read before it.
    /// </summary>
    public virtual void ReadFromXml(XmlNode node)
    {
        Pages.Clear();

        var pagesNode = node.SelectSingleNode("Pages");
        if (pagesNode == null)
        {
            return;
        }

        foreach (XmlNode pageNode in pagesNode.ChildNodes)
        {
            if (pageNode.NodeType != XmlNodeType.Element || pageNode.LocalName != "Page")
            {
                continue;
            }

            var page = new WDR_Page();
            page.ReadFromXml(pageNode);
            Pages.Add(page);
        }
    }

    //-------------------------------------------------------------------------
    public WC_Result SaveAsFile(string saveFilePath, bool deleteOnFailure = true)
    {
        try
        {
            // A false result from the path check becomes an exception, so it ends up in the same
            // catch block and Fail result as any other error.
            if (!WC_Func.EnsureFilePath(saveFilePath))
            {
                throw new ArgumentException("Invalid file path", nameof(saveFilePath));
            }

            // Create XML doc
            var xmlDoc = new XmlDocument();
            var xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmlDecl);

            // <GARTEFENDesignDocument>
            var rootNode = xmlDoc.CreateElement("GARTEFENDesignDocument");
            xmlDoc.AppendChild(rootNode);

            // <Document>
            var docNode = xmlDoc.CreateElement("Document");
            rootNode.AppendChild(docNode);
            // The content goes under Document, which is the element OpenFromFile requires beneath
            // the root.
            WriteToXml(xmlDoc, docNode);

            // Save XML doc
            xmlDoc.Save(saveFilePath);

            //All OK
            return WC_Result.Ok();

        }
        catch (Exception ex)
        {
            // With deleteOnFailure set, the file at the path is deleted after any error, whether
            // this call wrote it or it already existed.
            if (deleteOnFailure && File.Exists(saveFilePath))
            {
                File.Delete(saveFilePath);
            }
            return WC_Result.Fail(ex);
        }
    }

    /// <summary>
    /// Errors are returned as WC_Result.Fail and never thrown: a missing file, malformed XML, the
    /// wrong root element or a missing Document element.
    /// </summary>
    public WC_Result OpenFromFile(string openFilePath)
    {
        try
        {
            if (!File.Exists(openFilePath))
            {
                throw new FileNotFoundException("File not found", openFilePath);
            }

            // Load XML doc
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(openFilePath);

            // <GARTEFENDesignDocument>
            var rootNot = xmlDoc.DocumentElement;
            // A failure up to this point leaves Pages untouched; once ReadFromXml starts, the
            // current pages are cleared and replaced.
            if (rootNot == null || rootNot.LocalName != "GARTEFENDesignDocument")
            {
                throw new XmlException("Expected <GARTEFENDesignDocument> element.");
            }

            // <Document>
            var docNode = rootNot.SelectSingleNode("Document")
                         ?? throw new XmlException("Expected <Document> element.");
            ReadFromXml(docNode);

            //All OK
            return WC_Result.Ok();

        }
        catch (Exception ex)
        {
            return WC_Result.Fail(ex);
        }
    }
    #endregion

    #region Draw design

    /// <summary>
    /// An out-of-range pageIndex draws nothing, because the collection indexer returns null instead
    /// of throwing and the call is null-conditional.
    /// </summary>
    public void Draw(Graphics g, int pageIndex, float zoom, float ppmm, PointF? offset = null)
    {
        var page = Pages[pageIndex];
        page?.Draw(g, zoom, ppmm, offset);
    }

    /// <summary>
    /// Pages are laid out one after another, each shifted by the previous page's height
    /// (or width when not vertical), so pages of mixed size do not overlap.
    /// </summary>
    public void DrawAll(Graphics g, float zoom, float ppmm, PointF? offset = null, bool vertical = true)
    {
        // The offset and the page sizes are in page units, because WDR_Page.Draw converts the
        // offset with its own Unit. Sizes are added without conversion, so the layout assumes all
        // pages share one unit. For example, pages 100 and 150 high drawn vertically from y = 10
        // start at y = 10 and y = 110.
        var x = offset?.X ?? 0f;
        var y = offset?.Y ?? 0f;
        var pos = new PointF(x, y);

        foreach (var p in Pages)
        {
            // An exception from one page is swallowed, so later pages are still drawn and their
            // positions still advance.
            try { p.Draw(g, zoom, ppmm, pos); }
            catch { }

            if (vertical)
            {
                y += p.Size.Height;
            }
            else
            {
                x += p.Size.Width;
            }

            pos = new PointF(x, y);
        }
    }
    #endregion

    #region Sample data

    /// <summary>
    /// Update object values in all pages.
    /// </summary>
    /// <param name="data">Sample data</param>
    public void RefreshData(WDR_DataSource data)
    {
        // The hook runs once, before any page reads from data.
        OnPrepareDataSource(data);

        // Page numbers are 1-based, so the page at index 0 receives 1.
        var pageIdx = 1;
        foreach (var page in Pages)
        {
            page.RefreshData(data, pageIdx++);
        }
    }

    //-------------------------------------------------------------------------
    protected virtual void OnPrepareDataSource(WDR_DataSource data)
    {
    }

    #endregion

    #region Outputs

    /// <summary>
    /// Throws for an index outside 0 to Count - 1. The caller owns the returned Bitmap and must
    /// dispose it.
    /// </summary>
    public Bitmap RenderPage(int pageIdx, int pixelsPerMM = 4)
    {
        if (pageIdx < 0 || pageIdx >= Pages.Count)
        {
            throw new Exception("Document is null or has no pages.");
        }

        Bitmap bitmap = Pages[pageIdx]?.RenderToBitmap(pixelsPerMM);
        if (bitmap == null)
        {
            throw new Exception("Page rendering failed.");
        }

        return bitmap;
    }

    public void PageAsImage(
        int pageIdx,
        string imagePath,
        EW_ImageFormat imageFormat,
        long quality = 80,
        int pixelsPerMM = 4)
    {
        if (pageIdx < 0 || pageIdx >= Pages.Count)
        {
            throw new Exception("Document is null or has no pages.");
        }

        // The using declaration disposes the rendered bitmap after it is saved.
        using var bitmap = RenderPage(pageIdx, pixelsPerMM);
        bitmap.BitmapAsImage(imagePath, imageFormat, quality);
    }

    /// <summary>
    /// Each page is written to outputDir as outputName, an underscore, the 1-based page number, a
    /// dot and the lowercase name of the format value. For example, with outputName "report" the
    /// third page becomes report_3 plus that extension.
    /// </summary>
    public void DocumentAsImage(string outputDir, string outputName, EW_ImageFormat imageFormat, long quality = 80, int pixelsPerMM = 4)
    {
        if (Pages.Count <= 0)
        {
            throw new ArgumentException("Document is null or has no pages.");
        }

        var ext = imageFormat.ToString().ToLowerInvariant();

        for (int pageIdx = 0; pageIdx < Pages.Count; pageIdx++)
        {
            var name = "" + outputName + "_" + (pageIdx + 1) + "." + ext;
            var path = WC_Func.MakePath(outputDir, name);

            // A page that renders to null is skipped without an error; a using declaration on a
            // null value is allowed.
            using var bmp = Pages[pageIdx]?.RenderToBitmap(pixelsPerMM);
            if (bmp == null)
            {
                continue;
            }

            bmp.BitmapAsImage(path, imageFormat, quality);
        }
    }

    #endregion
}
