/*
 * Holds a result table as one shared field-name map plus an ordered list of WDB_DataRow objects. A
 * row without its own name map resolves field names through this table's FieldNames.
 */
namespace GARTEFEN.WildRose.Database.Module
{
    public class WDB_DataTable
    {
        public WDB_DataField FieldNames { get; set; } = new WDB_DataField();

        private readonly List<WDB_DataRow> DataRows = new List<WDB_DataRow>();

        public int RowCount => DataRows.Count;

        /// <summary>
        /// Out-of-range reads return null instead of throwing. Writes only replace an existing
        /// slot, so AddRow is the only way to grow the list.
        /// </summary>
        public WDB_DataRow? this[int index]
        {
            get
            {
                if (index < 0 || index >= DataRows.Count)
                {
                    return null;
                }

                return DataRows[index];
            }
            set
            {
                // A null row or an out-of-range index is silently ignored.
                if (value == null || index < 0 || index >= DataRows.Count)
                {
                    return;
                }

                DataRows[index] = value;
            }
        }

        public void Clear()
        {
            DataRows.Clear();
            // Clears the existing map in place instead of replacing it, so rows that refer to this
            // table see the emptied map.
            FieldNames.Clear();
        }

        public void AddRow(WDB_DataRow row)
        {
            DataRows.Add(row);
        }

        public bool TryGet(int index, out WDB_DataRow? row)
        {
            if (index < 0 || index >= DataRows.Count)
            {
                // On failure, row is null and false is returned, matching the indexer's range
                // rule.
                row = null!;
                return false;
            }

            row = DataRows[index];
            return true;
        }
    }
}
