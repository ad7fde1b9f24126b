using System.Collections.Generic;
using System.Drawing;

namespace TestShared;

/// <summary>The dark (wave) pixels of a drawn ECG page.</summary>
internal static class Ink
{
    /// <summary>Dark pixels in the rows from top to bottom.</summary>
    public static IEnumerable<Point> In(Bitmap bmp, int top, int bottom)
    {
        for (int y = top; y < bottom; y++)
            for (int x = 0; x < bmp.Width; x++)
            {
                Color c = bmp.GetPixel(x, y);
                if (c.R < 80 && c.G < 80 && c.B < 80) yield return new Point(x, y);
            }
    }
}
