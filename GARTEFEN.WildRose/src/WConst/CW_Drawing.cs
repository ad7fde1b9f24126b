/*
 * Shared drawing constants: spacing values and A4 page sizes in millimetres, width before height,
 * portrait and landscape.
 */
using System.Drawing;

namespace GARTEFEN.WildRose.WConst;

public static class CW_Drawing
{
	public const float Margin = 3f;

	public const float Tick = 5f;

	public const float LineHeight = 5f;

	public const float TextHeight = 4f;

	public static readonly SizeF PageSize_A4 = new SizeF(210f, 297f);

	public static readonly SizeF PageSize_A4L = new SizeF(297f, 210f);
}
