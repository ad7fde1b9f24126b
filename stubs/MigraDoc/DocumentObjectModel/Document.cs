// Stand-in for the MigraDoc document object model (MigraDoc.DocumentObjectModel: Document, Section,
// PageSetup, PageFormat, Orientation, Paragraph, ParagraphFormat, ParagraphAlignment): only the
// members WPDF_Renderer.ImagesToPdf calls. MigraDoc.Rendering.PdfDocumentRenderer draws it with PDFsharp.
using MigraDoc.DocumentObjectModel.Shapes;

namespace MigraDoc.DocumentObjectModel
{
    public enum PageFormat
    {
        A4,
    }

    public enum Orientation
    {
        Portrait,
        Landscape,
    }

    public enum ParagraphAlignment
    {
        Center,
    }

    public class Document
    {
        public List<Section> Sections { get; } = [];

        public Section AddSection()
        {
            var section = new Section();
            Sections.Add(section);
            return section;
        }
    }

    public class Section
    {
        public PageSetup PageSetup { get; } = new();

        public List<Paragraph> Paragraphs { get; } = [];

        public Paragraph AddParagraph()
        {
            var paragraph = new Paragraph();
            Paragraphs.Add(paragraph);
            return paragraph;
        }
    }

    /// <summary>
    /// PageWidth and PageHeight are the size of the rendered page as set; Orientation is kept as
    /// information (ImagesToPdf swaps width and height itself for landscape pages).
    /// </summary>
    public class PageSetup
    {
        public PageFormat PageFormat { get; set; } = PageFormat.A4;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public Unit PageWidth { get; set; }
        public Unit PageHeight { get; set; }
        public Unit LeftMargin { get; set; }
        public Unit RightMargin { get; set; }
        public Unit TopMargin { get; set; }
        public Unit BottomMargin { get; set; }

        public PageSetup()
        {
            GetPageSize(PageFormat, out Unit width, out Unit height);
            PageWidth = width;
            PageHeight = height;
        }

        /// <summary>Portrait size of a page format (A4 is the only one callers use).</summary>
        public static void GetPageSize(PageFormat pageFormat, out Unit pageWidth, out Unit pageHeight)
        {
            pageWidth = Unit.FromMillimeter(210);
            pageHeight = Unit.FromMillimeter(297);
        }
    }

    public class ParagraphFormat
    {
        public Unit SpaceBefore { get; set; }
        public Unit SpaceAfter { get; set; }
        public ParagraphAlignment Alignment { get; set; }
    }

    public class Paragraph
    {
        public ParagraphFormat Format { get; } = new();

        public List<Image> Images { get; } = [];

        public Image AddImage(string fileName)
        {
            var image = new Image(fileName);
            Images.Add(image);
            return image;
        }
    }
}
