/*
 * Wraps a private list of file items behind IWG_Collection, with index access, enumeration and a
 * sweep for stale entries.
 */
using System.Collections;

namespace GARTEFEN.WildRose.Gateway.Model
{
    public class WGM_FileCollection : IWG_Collection<WGM_FileItem>
    {
        public int Count => _Collection.Count;

        public WGM_FileItem this[int index]
        {
            get => _Collection[index];
            set => _Collection[index] = value;
        }
        public void Add(WGM_FileItem item)
        {
            _Collection.Add(item);
        }

        public void Clear()
        {
            _Collection.Clear();
        }

        public void CopyTo(WGM_FileItem[] array, int arrayIndex = 0)
        {
            _Collection.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Drops null items, blank paths and paths whose file no longer exists, then returns how
        /// many items remain, not how many were removed.
        /// </summary>
        public int RemoveInvalid()
        {
            _Collection.RemoveAll(item => item == null || string.IsNullOrWhiteSpace(item.FilePath) || !File.Exists(item.FilePath));

            return _Collection.Count;
        }

        public IEnumerator<WGM_FileItem> GetEnumerator()
        {
            return _Collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private readonly List<WGM_FileItem> _Collection = [];
    }
}
