/*
 * Wraps a typed comparison delegate as a non-generic IComparer, for APIs that sort or search with
 * object arguments.
 */
using System;
using System.Collections;

namespace GARTEFEN.WildRose.WClass
{
    public class WC_Comparer<T> : IComparer
    {
        private readonly Func<T, T, int> _CompareFunc;

        public WC_Comparer(Func<T, T, int> compareFunc)
        {
            _CompareFunc = compareFunc ?? throw new ArgumentNullException(nameof(compareFunc));
        }

        public int Compare(object x, object y)
        {
            // Both arguments must be T (null is not), otherwise an ArgumentException is thrown.
            if (x is T xItem && y is T yItem)
            {
                return _CompareFunc(xItem, yItem);
            }

            throw new ArgumentException("Objects are not of the correct type.");
        }
    }
}
