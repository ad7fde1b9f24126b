/*
 * Wraps one SqlCommand behind the shared command interface and reports every failure as a result
 * object instead of throwing. A command comes either ready-made through the constructor or from
 * CreateText or CreateProcedure. Those two release any held command and ask an MSSql_Database for
 * a new one bound to its connection and to the transaction open at that moment. Parameters are
 * then added, one of the Execute methods runs the command, and output parameters are read back
 * through GetParameter. Close and Dispose release the held command, and a later Create call can
 * fill the object again.
 */
using GARTEFEN.WildRose.Database.Interface;
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Data.Common;

namespace GARTEFEN.WildRose.Database.MSSql
{
    public class MSSql_Command : IWDB_Command
    {
        /// <summary>
        /// Null until the constructor or a Create call supplies a command, and null again after
        /// Dispose. Methods that need it check through EnsureCommand, which throws so that their
        /// catch handles the case.
        /// </summary>
        private SqlCommand _Command { get; set; }

        /*****************************************/

        public MSSql_Command()
        {
        }

        /// <summary>
        /// Takes the command as given, with whatever text, type and transaction its creator set, as
        /// MSSql_Database.CreateCommandText does.
        /// </summary>
        public MSSql_Command(SqlCommand command)
        {
            _Command = command;
        }

        /*****************************************/

        /// <summary>
        /// クローズ
        /// </summary>
        public void Close()
        {
            // Close is the same operation as Dispose. A closed object holds no command, and its
            // Execute methods fail until CreateText or CreateProcedure is called again.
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
            return CreateMSSql(database, commandText, CommandType.Text);
        }

        /// <summary>
        /// テキストを設定する
        /// </summary>
        /// <param name="database"></param>
        /// <param name="procedureName"></param>
        /// <returns></returns>
        public WC_Result CreateProcedure(IWDB_Database database, string procedureName)
        {
            return CreateMSSql(database, procedureName, CommandType.StoredProcedure);
        }

        /*****************************************/

        /// <summary>
        /// パラメーター全クリア
        /// </summary>
        public void ClearParameters()
        {
            // Does nothing when no command is held, whereas AddParameter reports that case as a
            // failed result.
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

                // A null value is sent as DBNull.Value because ADO.NET does not send a parameter
                // whose Value is null as SQL NULL. AddWithValue infers the parameter type from the
                // value.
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
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return WC_Result.Fail($"Parameter name is null or empty.");
                }

                EnsureCommand();

                var parameter = _Command!.CreateParameter();
                parameter.ParameterName = name;
                // String output types get the maximum size so they can be read back in full.
                parameter.DbType = type;
                if (type == DbType.String || type == DbType.AnsiString)
                {
                    parameter.Size = -1;
                }
                // The server writes this value during execution. Read it with
                // GetParameter(name).Value after an Execute call; with ExecuteReader it is filled
                // in only once the reader is closed.
                parameter.Direction = ParameterDirection.Output;

                _Command.Parameters.Add(parameter);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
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
                // swallowed and null is returned. Callers must test for null rather than catch.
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
                // The out parameter must be set on every path, so a failure reports zero rows.
                // Zero alone does not tell a failure from a statement that changed nothing, so
                // check the result.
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

                // The returned wrapper owns the SqlDataReader, and the caller must dispose it to
                // close the reader.
                var r = _Command!.ExecuteReader();
                reader = new MSSql_DataReader(r);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // On failure reader is null, so test the result before using it.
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
                // The scalar is wrapped unchanged. An empty result set gives a wrapped null and a
                // SQL NULL gives a wrapped DBNull, unlike the reader's GetValue, which maps DBNull
                // to null.
                value = new WDB_Value(v);

                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                // Even on failure value is a wrapper holding null, so value itself is never null
                // after this method returns.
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
            // Because the field is set to null afterwards, a second Dispose or Close does nothing.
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
        /// MSSqlで作る
        /// </summary>
        /// <param name="database"></param>
        /// <param name="commandText"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private WC_Result CreateMSSql(IWDB_Database database, string commandText, CommandType type)
        {
            try
            {
                // Releasing the current command first means a failed create below leaves the
                // object empty rather than still holding the previous command.
                Close();

                // Only an MSSql_Database can supply the SqlCommand. Any other implementation, or
                // null, gives a failed result without an exception.
                var isql = database as MSSql_Database;
                if (isql == null)
                {
                    return WC_Result.Fail($"Database is not a MSSql instance.");
                }

                // The command joins the database's transaction only if one is open now. A
                // transaction begun later does not reach a command that already exists, so begin
                // it before creating commands that must run inside it.
                var result = isql.CreateMSSqlCommand(commandText, out var command, type);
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

        /*****************************************/

        /// <summary>
        /// 有効性の確認
        /// </summary>
        /// <exception cref="Exception"></exception>
        private void EnsureCommand()
        {
            // Callers catch this exception: the Add and Execute methods turn it into a failed
            // result carrying this message, and GetParameter turns it into null.
            if (_Command == null)
            {
                throw new Exception($"Command is not initialized.");
            }
        }
    }
}
