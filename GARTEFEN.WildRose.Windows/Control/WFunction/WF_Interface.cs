using System.Collections;

namespace GARTEFEN.WildRose.Windows.Control.WFunction
{
    /// <summary>
    /// Text + data items shared by the list controls (WWC_ComboBox, WWC_ListBox): each item shows
    /// its text and carries a value that the caller selects and reads back.
    /// </summary>
    public static class WF_Interface
    {
        /// <summary>
        /// One list item: the list shows Text, the caller works with Data.
        /// </summary>
        public sealed class WF_DataItem
        {
            public string Text { get; }
            public object? Data { get; }

            public WF_DataItem(string text, object? data)
            {
                Text = text;
                Data = data;
            }

            public override string ToString() => Text;
        }

        /// <summary>
        /// Index of the first item whose data equals data, or -1. Plain items (no data) never match.
        /// </summary>
        public static int FindData(IList items, object? data)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] is WF_DataItem item && Equals(item.Data, data))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The data of the item at index, or defaultValue when there is none or it holds another type.
        /// </summary>
        public static T GetData<T>(IList items, int index, T defaultValue)
        {
            if (index < 0 || index >= items.Count)
                return defaultValue;
            return items[index] is WF_DataItem { Data: T data } ? data : defaultValue;
        }

        /// <summary>
        /// Index to select for data: its own index, else defaultIndex when that is in range, else -1.
        /// </summary>
        public static int IndexToSelect(IList items, object? data, int defaultIndex)
        {
            int index = FindData(items, data);
            if (index >= 0)
                return index;
            return (defaultIndex >= 0 && defaultIndex < items.Count) ? defaultIndex : -1;
        }

        /// <summary>
        /// Inserts the item before the first item that sorts after it (by data when byData, else by
        /// text), so a list that was in order stays in order. Returns the index.
        /// </summary>
        public static int InsertDataSort(IList items, string text, object? data, bool byData)
        {
            var newItem = new WF_DataItem(text, data);
            int index = 0;
            while (index < items.Count && Compare(items[index], newItem, byData) <= 0)
                index++;
            items.Insert(index, newItem);
            return index;
        }

        private static int Compare(object? item, WF_DataItem newItem, bool byData)
        {
            if (byData && item is WF_DataItem { Data: not null } old && newItem.Data != null
                && old.Data.GetType() == newItem.Data.GetType() && old.Data is IComparable comparable)
            {
                return comparable.CompareTo(newItem.Data);
            }
            return string.Compare(item?.ToString(), newItem.Text, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Replaces the items with the values of an enum as (description, value), in declaration order.
        /// </summary>
        public static void InitializeEnums<T>(IList items) where T : struct, Enum
        {
            items.Clear();
            foreach (T value in Enum.GetValues(typeof(T)))
                items.Add(new WF_DataItem(WExtension.Ext_Enum.GetDescription(value), value));
        }

        /// <summary>
        /// Removes the first item holding data, if any.
        /// </summary>
        public static void RemoveData(IList items, object? data)
        {
            int index = FindData(items, data);
            if (index >= 0)
                items.RemoveAt(index);
        }
    }
}
