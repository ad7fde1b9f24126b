namespace GARTEFEN.WildRose.Database.Module
{
    // Single data row
    public class WDB_DataRow
    {
        /// <summary>
        /// Optional owning table; used only as a fallback source of the name map when FieldNames is
        /// not set.
        /// </summary>
        private readonly WDB_DataTable? RefTable;

        // Actual data of this row, indexed in FieldNames order
        private readonly List<WDB_Value> FieldData;

        /// <summary>
        /// A row created without a table and without FieldNames can only be accessed by index;
        /// every name lookup yields -1.
        /// </summary>
        public WDB_DataRow(WDB_DataTable? refTable = null)
        {
            RefTable = refTable;
            FieldData = new List<WDB_Value>();
        }

        /// <summary>
        /// Name-to-index mapping for fields in this row. If not set,
        /// it can be obtained through the RefTable.
        /// </summary>
        public WDB_DataField? FieldNames { get; set; }

        /// <summary>
        /// Access by index, returns null if out of range
        /// </summary>
        public WDB_Value? this[int index]
        {
            get
            {
                if (index < 0 || index >= FieldData.Count)
                {
                    return null;
                }

                return FieldData[index];
            }
            // Setting an index beyond the current count is silently ignored; rows only grow
            // through AddValue.
            set
            {
                if (index < 0 || index >= FieldData.Count)
                {
                    return;
                }

                // A null assignment is stored as is, so a later index read can return null even
                // for an in-range slot.
                FieldData[index] = value!;
            }
        }

        /// <summary>
        /// Access by field name, returns null if out of range or field not found
        /// </summary>
        public WDB_Value? this[string fieldName]
        {
            get
            {
                var index = Name2Index(fieldName);
                if (index >= 0 && index < FieldData.Count)
                {
                    return FieldData[index];
                }

                return null;
            }
            // An unknown name or a name whose index exceeds the stored values is ignored without
            // error.
            set
            {
                var index = Name2Index(fieldName);
                if (index >= 0 && index < FieldData.Count)
                {
                    FieldData[index] = value!;
                }
            }
        }

        public void Clear()
        {
            FieldData.Clear();
        }

        public void AddValue(WDB_Value value)
        {
            FieldData.Add(value);
        }

        public bool TryGet(int index, out WDB_Value? value)
        {
            if (index < 0 || index >= FieldData.Count)
            {
                value = null!;
                return false;
            }

            value = FieldData[index];
            return true;
        }

        /// <summary>
        /// An unknown name maps to -1, so this returns false with value null.
        /// </summary>
        public bool TryGet(string fieldName, out WDB_Value? value)
        {
            return TryGet(Name2Index(fieldName), out value);
        }

        /// <summary>
        /// Falls back to defaultValue for a missing index, a null slot, or a value that cannot
        /// convert to int; a database null converts to 0, not to defaultValue.
        /// </summary>
        public int GetInt(int index, int defaultValue = 0)
        {
            if (TryGet(index, out var val))
            {
                return val?.AsInt() ?? defaultValue;
            }

            return defaultValue;
        }

        public int GetInt(string fieldName, int defaultValue = 0)
        {
            return GetInt(Name2Index(fieldName), defaultValue);
        }

        /// <summary>
        /// Never returns null: a missing field gives defaultValue or, if that is null, an empty
        /// string.
        /// </summary>
        public string GetString(int index, string? defaultValue = null)
        {
            if (TryGet(index, out var val))
            {
                string? _val = val?.AsString();
                return _val ?? (defaultValue ?? string.Empty);
            }

            return defaultValue ?? string.Empty;
        }

        public string GetString(string fieldName, string? defaultValue = null)
        {
            return GetString(Name2Index(fieldName), defaultValue);
        }

        /// <summary>
        /// Field name to index: If the row doesn't have a name map, try to look up from RefTable
        /// </summary>
        public int Name2Index(string fieldName)
        {
            if (FieldNames != null)
            {
                return FieldNames.GetFieldIndex(fieldName);
            }

            if (RefTable != null && RefTable.FieldNames != null)
            {
                return RefTable.FieldNames.GetFieldIndex(fieldName);
            }

            return -1;
        }
    }
}
