/*
 * Names the four outer edges, the inner horizontal and vertical lines, and both diagonals of a
 * bordered area.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_BorderType
    {
        Top = 0x0000,
        Left = 0x0001,
        Bottom = 0x0002,
        Right = 0x0003,
        InnerHorz = 0x0004,
        InnerVert = 0x0005,
        Slash = 0x0006,
        BackSlash = 0x0007,
    }
}
