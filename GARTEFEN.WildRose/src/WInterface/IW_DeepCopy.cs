/*
 * Contract to copy all state from a source T, which must have a parameterless constructor.
 */
namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_DeepCopy<T> where T : new()
    {
        void DeepCopy(T source);
    }
}
