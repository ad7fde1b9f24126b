/*
 * Converts lengths between GraphicsUnit values by passing them through millimetres. The extension
 * methods apply this to values, points, rectangles and object bounds. They target the Graphics'
 * page unit and then multiply by zoom. The class also gives the bounding box of points, resizes
 * bitmaps and saves them to files. WDR_MemGraphics snapshots a Graphics state and restores it when
 * disposed.
 */
using GARTEFEN.WildRose.Drawing.Object;
using GARTEFEN.WildRose.WEnum;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace GARTEFEN.WildRose.Drawing.Utility
{
    /// <summary>
    /// Unit conversion between a design's units and the target Graphics, and bitmap output.
    /// Pixel, Display and World values count as device pixels at ppmm pixels per millimetre.
    /// </summary>
    public static class WDR_Util
    {
        // 単位 → mm
        private static float ToMM(float value, GraphicsUnit unit, float ppmm)
        {
            // A point is 1/72 inch and a Document unit is 1/300 inch, so 72 points give 25.4 mm.
            // With ppmm 0 or less, pixel-like values pass through as if already in millimetres.
            return unit switch
            {
                GraphicsUnit.Millimeter => value,
                GraphicsUnit.Point => value * 25.4f / 72f,
                GraphicsUnit.Inch => value * 25.4f,
                GraphicsUnit.Document => value * 25.4f / 300f,
                _ => ppmm > 0 ? value / ppmm : value,
            };
        }

        // mm → 単位
        private static float FromMM(float mm, GraphicsUnit unit, float ppmm)
        {
            // The pixel branch has no ppmm check, so ppmm 0 gives 0 here.
            return unit switch
            {
                GraphicsUnit.Millimeter => mm,
                GraphicsUnit.Point => mm * 72f / 25.4f,
                GraphicsUnit.Inch => mm / 25.4f,
                GraphicsUnit.Document => mm * 300f / 25.4f,
                _ => mm * ppmm,
            };
        }

        public static float ConvertUnit(this float value, GraphicsUnit from, GraphicsUnit to, float ppmm)
        {
            // Matching units return the value untouched, so there is no round trip through
            // millimetres and no float rounding.
            if (from == to) return value;
            // For example, 10 mm to Pixel at ppmm 4 gives 40, and 72 Point to Inch gives 25.4 mm
            // and then 1.
            return FromMM(ToMM(value, from, ppmm), to, ppmm);
        }

        /// <summary>Converts into the target's page unit without zoom.</summary>
        public static float ConvertUnit(this float value, GraphicsUnit unit, Graphics g, float ppmm)
        {
            // A null Graphics makes Pixel the target unit.
            return ConvertUnit(value, unit, g?.PageUnit ?? GraphicsUnit.Pixel, ppmm);
        }

        public static float ConvertUnitZoom(this float value, GraphicsUnit unit, Graphics g, float zoom, float ppmm)
        {
            // Zoom is applied after conversion, in the target's units, so zoom 1 gives the
            // unzoomed value.
            return ConvertUnit(value, unit, g, ppmm) * zoom;
        }

        public static PointF ConvertPoint(this PointF pt, GraphicsUnit unit, Graphics g, float zoom, float ppmm)
        {
            return new PointF(pt.X.ConvertUnitZoom(unit, g, zoom, ppmm), pt.Y.ConvertUnitZoom(unit, g, zoom, ppmm));
        }

        public static RectangleF ConvertRect(this RectangleF rect, GraphicsUnit unit, Graphics g, float zoom, float ppmm)
        {
            // Position and size are both scaled, so zoom grows the rectangle away from the page
            // origin, not around its own centre.
            return new RectangleF(
                rect.X.ConvertUnitZoom(unit, g, zoom, ppmm),
                rect.Y.ConvertUnitZoom(unit, g, zoom, ppmm),
                rect.Width.ConvertUnitZoom(unit, g, zoom, ppmm),
                rect.Height.ConvertUnitZoom(unit, g, zoom, ppmm));
        }

        // オブジェクト矩形をワールド座標に変換
        public static RectangleF CalcObjectRect(WDR_Object2D obj, Graphics g, float zoom, float ppmm)
        {
            // Bounds is in the object's own Unit, so objects with different units land on the same
            // page scale.
            return obj.Bounds.ConvertRect(obj.Unit, g, zoom, ppmm);
        }

        public static RectangleF GetBoundingBox(IEnumerable<PointF> points)
        {
            // The points are materialised once because the four Min and Max passes would otherwise
            // enumerate the source four times.
            var pts = points as PointF[] ?? points.ToArray();
            // An empty input returns RectangleF.Empty, where Min would throw.
            if (pts.Length == 0) return RectangleF.Empty;
            float minX = pts.Min(p => p.X), minY = pts.Min(p => p.Y);
            // A single point gives a zero width and height at that point.
            return new RectangleF(minX, minY, pts.Max(p => p.X) - minX, pts.Max(p => p.Y) - minY);
        }

        /// <summary>
        /// Returns a new bitmap 'width' pixels wide with the aspect ratio kept; width &lt;= 0 gives an
        /// unscaled copy.
        /// </summary>
        public static Bitmap ResizeBitmap(this Bitmap bitmap, int width)
        {
            // A new bitmap is returned even when no resizing is needed. The caller always gets its
            // own bitmap to dispose, apart from the source.
            if (width <= 0 || width == bitmap.Width)
            {
                return new Bitmap(bitmap);
            }

            // For example, 400×300 resized to width 200 gives height 150. A 1000×1 image resized
            // to width 100 rounds to 0, which is raised to 1.
            int height = Math.Max(1, (int)Math.Round((double)bitmap.Height * width / bitmap.Width));
            var resized = new Bitmap(width, height);
            using (var g = Graphics.FromImage(resized))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(bitmap, new Rectangle(0, 0, width, height));
            }
            return resized;
        }

        /// <summary>Saves as PNG, BMP or JPEG (quality 0-100 applies to JPEG only).</summary>
        public static void BitmapAsImage(this Bitmap bitmap, string path, EW_ImageFormat format, long quality)
        {
            switch (format)
            {
                case EW_ImageFormat.Png:
                    bitmap.Save(path, ImageFormat.Png);
                    break;
                case EW_ImageFormat.Bmp:
                    bitmap.Save(path, ImageFormat.Bmp);
                    break;
                case EW_ImageFormat.Jpg:
                    {
                        // First throws if no JPEG encoder is registered.
                        var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        using var ps = new EncoderParameters(1);
                        ps.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                        bitmap.Save(path, codec, ps);
                    }
                    break;
                default:
                    throw new NotSupportedException("Unsupported image format: " + format);
            }
        }
    }

    /// <summary>
    /// Wraps a Graphics so that transforms and clipping set through it are undone on Dispose.
    /// </summary>
    public sealed class WDR_MemGraphics : IDisposable
    {
        /// <summary>
        /// This is null when not isolating, and then Dispose leaves the Graphics as it is.
        /// </summary>
        private readonly GraphicsState? _State;

        public Graphics Graphics { get; }

        public WDR_MemGraphics(Graphics g, bool isolate)
        {
            Graphics = g;
            if (isolate)
            {
                // The snapshot covers transforms and clipping set later through this wrapper.
                _State = g.Save();
            }
        }

        public void Dispose()
        {
            if (_State != null)
            {
                // Restoring discards every state change made after the snapshot.
                Graphics.Restore(_State);
            }
        }
    }
}
