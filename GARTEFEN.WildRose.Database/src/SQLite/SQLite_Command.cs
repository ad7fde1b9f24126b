/*
 * Wraps one SqliteCommand behind the shared command interface and reports failures as result
 * objects rather than exceptions. CreateText releases any held command and asks a SQLite_Database
 * for a new one on its connection and current transaction. Parameters are then added and one of
 * the Execute methods runs the command. Stored procedures and output parameters are answered as
 * not supported, and Close or Dispose release the command until CreateText fills the object again.
 */
using GARTEFEN.WildRose.Database.Interface;
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;
using Microsoft.Data.Sqlite;
using System;
using System.Data;
using System.Data.Common;

namespace GARTEFEN.WildRose.Database.SQLite
{
    public class SQLite_Command : IWDB_Command
    {
        /// <summary>
        /// Null until set by the constructor or CreateText, and null again after Dispose.
        /// EnsureCommand turns that case into an exception caught by the calling method.
        /// </summary>
        private SqliteCommand _Command { get; set; }

        /*****************************************/

        public SQLite_Command()
        {
        }

        /// <summary>
        /// SQLite_Database.CreateCommandText uses this constructor and passes a command already
        /// bound to its connection.
        /// </summary>
        public SQLite_Command(SqliteCommand command)
        {
            _Command = command;
        }

        /*****************************************/

        /// <summary>
        /// クローズ
        /// </summary>
        public void Close()
        {
            // Same operation as Dispose, so the object keeps no command afterwards.
            Dispose();
        }

        /*****************************************/

        /// <summary>
        /// テキストを設定する
        /// </summary>
        /// <param name="database"></param>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public WC_Result CreateText(IWDB_Database database, string commandText)
        {
            try
            {
                // Releasing first means a failed create leaves no command, rather than leaving the
                // previous one in place.
                Close();

                // Only a SQLite_Database can supply the command. Any other implementation, or
                // null, gives a failed result.
                var isql = database as SQLite_Database;
                if (isql == null)
                {
                    return WC_Result.Fail($"Database is not a SQLite instance.");
                }

                // The command joins the database's transaction only if one is open now. A
                // transaction begun later does not reach it.
                var result = isql.CreateSQLiteCommand(commandText, out var command);
                if (result.IsFailed)
                {
                    return result;
                }
                _Command = command;

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// テキストを設定する
        /// </summary>
        /// <param name="database"></param>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public WC_Result CreateProcedure(IWDB_Database database, string procedureName)
        {
            // Returns not supported without touching the held command, so a command created
            // earlier stays usable.
            return WC_Result.NotSupport("SQLite does not support stored procedures.");
        }

        /*****************************************/

        /// <summary>
        /// パラメーター全クリア
        /// </summary>
        public void ClearParameters()
        {
            // Does nothing when no command is held.
            _Command?.Parameters.Clear();
        }

        /// <summary>
        /// 入力パラメーターを設定する
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public WC_Result AddParameter(string name, object? value)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return WC_Result.Fail($"Parameter name is null or empty.");
                }

                EnsureCommand();

                // A null value is passed as DBNull.Value so that the parameter binds to SQL NULL.
                // AddWithValue infers the type from the value.
                _Command!.Parameters.AddWithValue(name, value ?? DBNull.Value);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// 出力パラメーターを設定する
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public WC_Result AddOutParameter(string name, DbType type)
        {
            // Because output parameters are refused, GetParameter can only return input parameters
            // added through AddParameter.
            return WC_Result.NotSupport("Only Input parameters are supported in SQLite.");
        }

        /// <summary>
        /// パラメーターを取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DbParameter GetParameter(string name)
        {
            try
            {
                EnsureCommand();

                // Any exception thrown by the lookup, including the one for a missing command, is
                // swallowed and null is returned.
                return _Command!.Parameters[name];
            }
            catch
            {
                return null!;
            }
        }

        /*****************************************/

        /// <summary>
        /// NonQueryの実行
        /// </summary>
        /// <returns></returns>
        public WC_Result ExecuteNonQuery()
        {
            return ExecuteNonQuery(out _);
        }

        /// <summary>
        /// NonQueryの実行
        /// </summary>
        /// <param name="affected"></param>
        /// <returns></returns>
        public WC_Result ExecuteNonQuery(out int affected)
        {
            try
            {
                EnsureCommand();

                affected = _Command!.ExecuteNonQuery();

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // Zero on failure only satisfies the out parameter. Check the result to tell a
                // failure apart from a statement that changed no rows.
                affected = 0;
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Readerの実行
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public WC_Result ExecuteReader(out IWDB_DataReader? reader)
        {
            try
            {
                EnsureCommand();

                // The returned wrapper owns the SqliteDataReader, and the caller must dispose it.
                var r = _Command!.ExecuteReader();
                reader = new SQLite_DataReader(r);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                reader = null!;
                return WC_Result.Fail(ex);
            }
        }

        /// <summary>
        /// Scalarの実行
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public WC_Result ExecuteScalar(out WDB_Value? value)
        {
            try
            {
                EnsureCommand();

                var v = _Command!.ExecuteScalar();
                // The scalar is wrapped unchanged: an empty result gives a wrapped null and a SQL
                // NULL gives a wrapped DBNull.
                value = new WDB_Value(v);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // Even on failure value is a wrapper holding null, never null itself.
                value = new WDB_Value(null);
                return WC_Result.Fail(ex);
            }
        }

        /*****************************************/

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // Because the field is then set to null, repeated Close or Dispose calls do nothing.
            if (_Command != null)
            {
                _Command.Parameters.Clear();
                _Command.Dispose();
                _Command = null!;
            }

            // 念の為
            GC.SuppressFinalize(this);
        }

        /*****************************************/

        /// <summary>
        /// 有効性の確認
        /// </summary>
        /// <exception cref="Exception"></exception>
        private void EnsureCommand()
        {
            // Each caller catches this: the Add and Execute methods return a failed result, and
            // GetParameter returns null.
            if (_Command == null)
            {
                throw new Exception($"Command is not initialized.");
            }
        }
    }
}
