/*
 * Declares the file exclusivity states and a counted, indexable collection interface with getters
 * only.
 */
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WEnum;
using GARTEFEN.WildRose.WExtension;

namespace GARTEFEN.WildRose.Gateway.Model;

public enum EW_FileExclusive
{
    Locked,
    Exclusive,
    Expired
}
public interface IWG_Collection<TItem> : IEnumerable<TItem>
{
    int Count { get; }
    TItem this[int index] { get; }
}
