/*
 * Adapts a SqlDataReader to the shared reader interface. Field values become WDB_Value wrappers,
 * and rows become WDB_DataRow and WDB_DataTable objects. Reading moves forward only: Read and
 * ReadRow advance one row at a time, while ReadAll drains all remaining rows into a table. An
 * _IsEOF flag set by these methods, combined with the reader's own closed and has-rows state,
 * drives IsEOF.
 */
using GARTEFEN.WildRose.Database.Interface;
using GARTEFEN.WildRose.Database.Module;
using Microsoft.Data.SqlClient;

namespace GARTEFEN.WildRose.Database.MSSql
{
    internal class MSSql_DataReader : IWDB_DataReader
    {
        /// <summary>
        /// Null when built by the parameterless constructor or after Dispose. Every member tests
        /// for that case before touching the reader.
        /// </summary>
        private SqlDataReader _Reader { get; set; }

        /// <summary>
        /// Set by Read and ReadAll once no further row is available. It starts false, so before the
        /// first Read, IsEOF depends only on the reader's own state.
        /// </summary>
        private bool _IsEOF { get; set; }

        /*****************************************/

        public MSSql_DataReader()
        {
        }

        public MSSql_DataReader(SqlDataReader reader)
        {
            _IsEOF = false;
            _Reader = reader;
        }

        /*****************************************/

        public WDB_Value this[int index] => GetValue(index);
        public WDB_Value this[string name] => GetValue(name);

        /// <summary>
        /// Example with two rows: IsEOF is false before reading and stays false after two
        /// successful Read calls. It turns true on the third Read, which returns false. A result
        /// with no rows is EOF at once through HasRows.
        /// </summary>
        public bool IsEOF => _Reader == null || _Reader.IsClosed || _Reader.HasRows == false || _IsEOF;

        /*****************************************/

        /// <summary>
        /// フィールド数の取得
        /// </summary>
        /// <returns></returns>
        public int GetFieldCount()
        {
            // Zero stands both for an absent reader and for a statement that produced no result
            // set.
            return _Reader?.FieldCount ?? 0;
        }

        /// <summary>
        /// 1行だけ読む
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            // A missing reader counts as having no row, so the flag is set and false is returned
            // without throwing.
            var hasRow = _Reader?.Read() ?? false;
            _IsEOF = !hasRow;

            return hasRow;
        }

        /// <summary>
        /// フィールドの値を取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public WDB_Value? GetValue(int index)
        {
            if (_Reader == null || _Reader.IsClosed)
            {
                return null;
            }

            // DBNull is turned into a wrapped null so callers see one null form; an index outside
            // the field count gives null.
            if (index < 0 || index >= _Reader.FieldCount)
            {
                return null;
            }
            return new WDB_Value(_Reader.IsDBNull(index) ? null : _Reader.GetValue(index));
        }

        /// <summary>
        /// フィールドの値を取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public WDB_Value? GetValue(string name)
        {
            if (_Reader == null || _Reader.IsClosed)
            {
                return null;
            }

            // GetOrdinal throws when the name is not in the result set; that case gives null.
            int ordinal;
            try
            {
                ordinal = _Reader.GetOrdinal(name);
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            return new WDB_Value(_Reader.IsDBNull(ordinal) ? null : _Reader.GetValue(ordinal));
        }

        /// <summary>
        /// フィールド名を取得
        /// </summary>
        /// <returns></returns>
        public WDB_DataField? ReadFieldNames()
        {
            if (_Reader == null || _Reader.IsClosed)
            {
                return null;
            }

            var field = new WDB_DataField();
            // Names are added in column order, so each stored index matches the ordinal used by
            // GetValue(int). A repeated column name keeps the index of its first occurrence.
            for (int i = 0; i < _Reader.FieldCount; i++)
            {
                field.AddField(_Reader.GetName(i));
            }

            return field;
        }

        /// <summary>
        /// 次の行を取得
        /// </summary>
        /// <param name="readFieldName"></param>
        /// <returns></returns>
        public WDB_DataRow? ReadRow(bool readFieldName)
        {
            // Advancing through Read rather than the reader keeps _IsEOF in step, so IsEOF turns
            // true once the last row has been passed.
            if (Read() == false)
            {
                return null;
            }
            if (_Reader == null || _Reader.IsClosed)
            {
                return null;
            }

            // The row belongs to no table. Values are wrapped exactly as the reader returns them,
            // so a SQL NULL arrives here as DBNull rather than as the null that GetValue gives.
            var row = new WDB_DataRow(null);
            for (int i = 0; i < _Reader.FieldCount; i++)
            {
                var v = _Reader.GetValue(i);
                row.AddValue(new WDB_Value(v));
            }

            if (readFieldName)
            {
                // Names are rebuilt from the reader on every call that asks for them, so each
                // returned row gets its own WDB_DataField.
                row.FieldNames = ReadFieldNames();
            }

            return row;
        }

        /// <summary>
        /// 全部取得
        /// </summary>
        /// <returns></returns>
        public WDB_DataTable? ReadAll()
        {
            // A FieldCount of zero means the statement produced no result set. That case returns
            // null instead of an empty table.
            if (_Reader == null || _Reader.FieldCount == 0)
            {
                return null;
            }

            var table = new WDB_DataTable();

            var fields = ReadFieldNames();
            if (fields != null)
            {
                table.FieldNames = fields;
            }

            // Reads the underlying reader directly, so _IsEOF is set once after the loop rather
            // than per row. Rows already consumed by earlier Read or ReadRow calls are not
            // included.
            while (_Reader.Read())
            {
                // Unlike rows from ReadRow, each row here is linked to its table.
                var row = new WDB_DataRow(table);
                for (int i = 0; i < _Reader.FieldCount; i++)
                {
                    var v = _Reader.GetValue(i);
                    row.AddValue(new WDB_Value(v));
                }

                table.AddRow(row);
            }

            _IsEOF = true;

            return table;
        }

        /*****************************************/

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            if (_Reader != null)
            {
                // Setting the field to null makes the guards in every member treat the reader as
                // gone, and makes a second Dispose do nothing.
                _Reader.Dispose();
                _Reader = null!;
            }

            // 念の為
            GC.SuppressFinalize(this);
        }

    }
}
