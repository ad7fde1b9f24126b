namespace GARTEFEN.WildRose.WInterface
{
    /// <summary>
    /// An entity that can be emptied in place and filled from another of its kind.
    /// </summary>
    public interface IW_ClearAndDeepCopy<T> : IW_Clearable, IW_DeepCopy<T> where T : new()
    {
    }
}
