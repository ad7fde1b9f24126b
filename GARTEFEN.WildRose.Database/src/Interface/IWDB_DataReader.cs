using System;
using GARTEFEN.WildRose.Database.Module;

namespace GARTEFEN.WildRose.Database.Interface
{
    /// <summary>
    /// Results are wrapped in WDB_Value so callers convert through its rules.
    /// </summary>
    public interface IWDB_DataReader : IDisposable
    {
        int GetFieldCount();

        bool Read();

        /// <summary>
        /// Access by index (return WDB_Value, will not throw out of range exception)
        /// </summary>
        WDB_Value this[int index] { get; }

        /// <summary>
        /// Access by name (return WDB_Value, will not throw out of range exception)
        /// </summary>
        WDB_Value this[string name] { get; }

        WDB_Value GetValue(int index);

        WDB_Value GetValue(string name);

        WDB_DataField ReadFieldNames();

        /// <summary>
        /// readFieldName requests the field names along with the row; null means no row was read.
        /// </summary>
        WDB_DataRow? ReadRow(bool readFieldName);

        WDB_DataTable ReadAll();

        /// <summary>
        /// True once Read has found no more rows.
        /// </summary>
        bool IsEOF { get; }
    }
}
