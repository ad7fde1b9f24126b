/*
 * Contract for objects that reset their contents through Clear.
 */
namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_Clearable
    {
        void Clear();
    }
}
