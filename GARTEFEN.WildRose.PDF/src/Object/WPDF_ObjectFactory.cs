/*
 * Maps drawing-object types to PDF writers and dispatches rendering. The static constructor
 * registers each built-in writer. Create looks up the object's runtime type and builds a fresh
 * writer, and WritePDF draws with it.
 */
using System;
using System.Collections.Generic;

using PdfSharp.Drawing;
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.Drawing.ECG.Object;

namespace GARTEFEN.WildRose.PDF.Object
{
    public static class WPDF_ObjectFactory
    {
        /// <summary>
        /// Keys are exact runtime types, so a subclass of a registered type finds no entry.
        /// </summary>
        private static readonly Dictionary<Type, Func<IWPDF_Object>> _Registry = [];

        static WPDF_ObjectFactory()
        {
            // 기본 도형
            Register<WPDF_Text, WDR_ObjText>();
            Register<WPDF_Box, WDR_ObjBox>();
            Register<WPDF_Ellipse, WDR_ObjEllipse>();
            Register<WPDF_Line, WDR_ObjLine>();
            Register<WPDF_Polyline, WDR_ObjPolyline>();
            Register<WPDF_Polygon, WDR_ObjPolygon>();
            Register<WPDF_Value, WDR_ObjValue>();
            Register<WPDF_Table, WDR_ObjTable>();

            // ECG 전용
            Register<WPDF_ECGGrid, WDR_ObjECGGrid>();
            Register<WPDF_ECGPage, WDR_ObjECGPage>();
        }

        public static void Register<TPdf, TObj>()
            where TPdf : IWPDF_Object, new()
            where TObj : WDR_Object
        {
            // Registering the same object type again replaces its earlier writer.
            _Registry[typeof(TObj)] = () => new TPdf();
        }

        public static IWPDF_Object Create(WDR_Object obj)
        {
            // A null object or an unregistered type yields null.
            if (obj != null && _Registry.TryGetValue(obj.GetType(), out var creator))
                return creator();
            return null;
        }

        public static void WritePDF(XGraphics g, WDR_Object obj)
        {
            var pdf = Create(obj);
            // Objects without a writer are skipped without error.
            pdf?.WritePDF(g, obj);
        }
    }
}
