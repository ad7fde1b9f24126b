/*
 * Declares P/Invoke entry points into the native 64-bit PDFium library for loading a PDF, reading
 * page sizes, rendering pages to bitmaps and extracting page text. Every handle is an IntPtr owned
 * by the caller. The library must be initialised before use and destroyed afterwards. Each
 * document, page, text page and bitmap must be released with its matching close or destroy call.
 */
using System;
using System.Runtime.InteropServices;

namespace GARTEFEN.WildRose.PDF.Utility
{
    public static class WPDF_PDFiumNative
    {
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDF_InitLibrary();

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDF_DestroyLibrary();

        /// <summary>
        /// Strings are marshalled as ANSI, so the path must fit the system code page; a zero handle
        /// means the load failed.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr FPDF_LoadDocument(string file_path, string password);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDF_CloseDocument(IntPtr document);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FPDF_GetPageCount(IntPtr document);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FPDF_LoadPage(IntPtr document, int page_index);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDF_ClosePage(IntPtr page);

        /// <summary>
        /// Sizes are in PDF points of 1/72 inch, so a bitmap at a given dpi needs size times dpi /
        /// 72 pixels.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern double FPDF_GetPageWidth(IntPtr page);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern double FPDF_GetPageHeight(IntPtr page);

        /// <summary>
        /// A non-zero alpha creates a BGRA bitmap; its buffer belongs to the bitmap and is freed by
        /// FPDFBitmap_Destroy.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FPDFBitmap_Create(int width, int height, int alpha);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDFBitmap_Destroy(IntPtr bitmap);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FPDFBitmap_GetBuffer(IntPtr bitmap);

        /// <summary>
        /// Rows may be padded, so step through the buffer by the stride and not by width times
        /// four.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FPDFBitmap_GetStride(IntPtr bitmap);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);

        /// <summary>
        /// rotate counts clockwise quarter turns from 0 to 3; flags are PDFium render flags
        /// combined with bitwise or.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int start_x, int start_y, int size_x, int size_y, int rotate, int flags);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FPDFText_LoadPage(IntPtr page);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FPDFText_CountChars(IntPtr textPage);

        /// <summary>
        /// Writes UTF-16 code units and returns the count including a terminating zero, so the
        /// array needs count + 1 elements.
        /// </summary>
        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FPDFText_GetText(IntPtr textPage, int startIndex, int count, [Out] ushort[] textResult);

        [DllImport("pdfium_x64.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FPDFText_ClosePage(IntPtr textPage);
    }
}
