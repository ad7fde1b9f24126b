/*
 * Owns one SqliteConnection and at most one SqliteTransaction, and creates commands bound to them.
 * Connect treats its argument as the database file rather than a full connection string, opens
 * that file for reading and writing, and replaces any earlier connection. The transaction methods
 * move a single slot between empty and in use, and CreateSQLiteCommand attaches whichever
 * transaction is open when a command is created. Stored procedures are answered as not supported,
 * and Disconnect and Dispose release the transaction before the connection.
 */
using GARTEFEN.WildRose.Database.Interface;
using GARTEFEN.WildRose.WClass;
using Microsoft.Data.Sqlite;
using System.Data;
using System.Data.Common;

namespace GARTEFEN.WildRose.Database.SQLite
{
    public class SQLite_Database : IWDB_Database
    {
        /// <summary>
        /// Null until Connect succeeds and after Disconnect. IsOpened also requires the Open state.
        /// </summary>
        private SqliteConnection? _Connection { get; set; }
        /// <summary>
        /// Non-null only while a transaction begun here has not been committed, rolled back or
        /// released by Dispose.
        /// </summary>
        private SqliteTransaction? _Transaction { get; set; }

        /*****************************************/

        /// <summary>
        /// オープンしている
        /// </summary>
        public bool IsOpened => _Connection != null && _Connection.State == ConnectionState.Open;

        /*****************************************/

        /// <summary>
        /// クローズ
        /// </summary>
        public void Disconnect()
        {
            Dispose();
        }

        /// <summary>
        /// オープン
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public WC_Result Connect(string connStr)
        {
            try
            {
                // Drops any current transaction and connection first, so repeated Connect calls
                // replace the session instead of keeping the old one open.
                Disconnect();

                // SqliteConnectionの取得
                var builder = new SqliteConnectionStringBuilder()
                {
                    DataSource = connStr,                   // DB名
                    Mode = SqliteOpenMode.ReadWrite,        // Read/Write
                    Cache = SqliteCacheMode.Default,        // キャッシュの動作(なし)
                };

                // connStr becomes only the Data Source value, so a full connection string passed
                // here would be taken as a file name. ReadWrite mode opens an existing file only,
                // so a missing file makes Open fail rather than creating it.
                var connectionStr = builder.ToString();
                _Connection = new SqliteConnection(connectionStr);

                _Connection.Open();

                // Open throws on failure. This check routes any other non-open state into the same
                // catch.
                if (_Connection.State != ConnectionState.Open)
                {
                    throw new Exception($"Failed to open SQLite database: {connStr}");
                }

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // Leaves the disconnected state after any failure, so IsOpened is false.
                Disconnect();
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// トランザクションの開始
        /// </summary>
        /// <returns></returns>
        public WC_Result BeginTransaction()
        {
            try
            {
                EnsureDatabase();
                // A second BeginTransaction fails while one is in progress and leaves the running
                // one untouched.
                EnsureTransaction(false);

                // Only commands created after this call carry the transaction. Commands created
                // earlier do not join it.
                _Transaction = _Connection!.BeginTransaction();

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// トランザクションのコミット
        /// </summary>
        /// <returns></returns>
        public WC_Result CommitTransaction()
        {
            try
            {
                EnsureDatabase();
                EnsureTransaction(true);

                _Transaction!.Commit();

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
            finally
            {
                // The slot is emptied whether Commit succeeded or threw, and also when
                // EnsureDatabase failed. A new BeginTransaction is always possible afterwards.
                if (_Transaction != null)
                {
                    _Transaction.Dispose();
                    _Transaction = null;
                }
            }
        }

        /// <summary>
        /// トランザクションのロールバック
        /// </summary>
        /// <returns></returns>
        public WC_Result RollbackTransaction()
        {
            try
            {
                EnsureDatabase();
                EnsureTransaction(true);

                _Transaction!.Rollback();

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
            finally
            {
                // Same reset as in CommitTransaction, even when Rollback throws.
                if (_Transaction != null)
                {
                    _Transaction.Dispose();
                    _Transaction = null;
                }
            }
        }

        /*****************************************/

        /// <summary>
        /// コマンドの作成
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public WC_Result CreateCommandText(string commandText, out IWDB_Command? command)
        {
            // On failure command is null and the inner result is passed back unchanged. On success
            // the SqliteCommand is wrapped in a SQLite_Command.
            var result = CreateSQLiteCommand(commandText, out var rcommand);
            if (result.IsFailed)
            {
                command = null;
                return result;
            }

            command = new SQLite_Command(rcommand!);
            return WC_Result.Ok();
        }

        /// <summary>
        /// コマンドの作成
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public WC_Result CreateCommandProcedure(string procedureName, out IWDB_Command? command)
        {
            // Answers not supported without creating anything, so command is null.
            command = null;
            return WC_Result.NotSupport("SQLite does not support stored procedures.");
        }

        /// <summary>
        /// SQLiteコマンドの実装
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public WC_Result CreateSQLiteCommand(string commandText, out SqliteCommand? command)
        {
            try
            {
                // An unopened database gives a failed result and a null command.
                EnsureDatabase();

                var isql = _Connection!.CreateCommand();
                // CommandType is left at its default, so the text is run as SQL.
                isql.CommandText = commandText;

                // Attaching the open transaction makes the command run inside it. A transaction
                // begun later does not reach commands created before it.
                if (_Transaction != null)
                {
                    isql.Transaction = _Transaction;
                }

                command = isql;
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                command = null;
                return WC_Result.Fail(ex);
            }
        }

        /*****************************************/

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            if (_Transaction != null)
            {
                // The transaction is released before its connection, which ends it without a
                // commit. Commands created from this object are not disposed here.
                _Transaction.Dispose();
                _Transaction = null;
            }

            if (_Connection != null)
            {
                _Connection.Close();
                _Connection.Dispose();
                _Connection = null;
            }

            // 念の為
            GC.SuppressFinalize(this);
        }

        /*****************************************/

        /// <summary>
        /// DBの有効性の確認
        /// </summary>
        private void EnsureDatabase()
        {
            // Throwing lets the calling method's catch turn the closed state into a failed result
            // with this message.
            if (IsOpened == false)
            {
                throw new Exception($"Database is not opened.");
            }
        }

        /// <summary>
        /// トランザクションの有効性のチェック
        /// </summary>
        /// <param name="inTransaction"></param>
        /// <exception cref="Exception"></exception>
        private void EnsureTransaction(bool inTransaction)
        {
            // true is used by commit and rollback, which need a running transaction; false is used
            // by begin, which needs none.
            if (inTransaction == true && _Transaction == null)
            {
                throw new Exception($"There are no transactions in progress.");
            }
            if (inTransaction == false && _Transaction != null)
            {
                throw new Exception($"Transaction is already in progress.");
            }
        }
    }
}
