/*
 * Contract for drawing one design object onto PDFsharp graphics.
 */
using GARTEFEN.WildRose.Drawing.Object;
using PdfSharp.Drawing;
using System;

namespace GARTEFEN.WildRose.PDF.Object
{
    public interface IWPDF_Object
    {
        void WritePDF(XGraphics g, WDR_Object obj);
    }
}
