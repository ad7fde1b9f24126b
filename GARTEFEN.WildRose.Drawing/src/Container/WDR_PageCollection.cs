/*
 * Wraps a list of pages with lenient access: the indexer returns null for an out-of-range index
 * and RemoveAt ignores one, so callers such as WDR_Design.Draw check for null instead of catching
 * an exception.
 */
using System.Collections;
using System.Collections.Generic;

namespace GARTEFEN.WildRose.Drawing.Container;

/// <summary>Collection of pages in <see cref="WDR_Design"/> document</summary>
public class WDR_PageCollection : IEnumerable<WDR_Page>
{
    private readonly List<WDR_Page> _pages = [];

    public int Count => _pages.Count;

    /// <summary>
    /// The indexer has only a getter, so a page cannot be replaced in place; use RemoveAt and Add
    /// instead.
    /// </summary>
    public WDR_Page this[int index]
    {
        get
        {
            return index < 0 || index >= Count ? null : _pages[index];
        }
    }

    #region Add/Remove/Clear

    public void Add(WDR_Page page)
    {
        _pages.Add(page);
    }

    public void RemoveAt(int index)
    {
        if (index >= 0 && index < _pages.Count)
        {
            _pages.RemoveAt(index);
        }
    }

    public void Clear()
    {
        _pages.Clear();
    }
    #endregion

    #region IEnumerable
    /// <summary>
    /// Changing the collection while it is being enumerated makes the list enumerator throw
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<WDR_Page> GetEnumerator()
    {
        return _pages.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
    #endregion
}
