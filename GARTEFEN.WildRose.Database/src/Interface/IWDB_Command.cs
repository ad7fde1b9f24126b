/*
 * Declares a command that is bound to an IWDB_Database as SQL text or as a procedure name, then
 * gets parameters and runs in one of three execution modes. Outcomes come back as WC_Result, with
 * data in out arguments.
 */
using System.Data;
using System.Data.Common;
using GARTEFEN.WildRose.Database.Module;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Database.Interface
{
    public interface IWDB_Command
    {
        void Close();

        WC_Result CreateText(IWDB_Database database, string commandText);

        WC_Result CreateProcedure(IWDB_Database database, string procedureName);

        void ClearParameters();

        WC_Result AddParameter(string name, object? value);

        /// <summary>
        /// Takes only a name and a DbType, with no value, and GetParameter returns the DbParameter
        /// looked up by name.
        /// </summary>
        WC_Result AddOutParameter(string name, DbType type);

        DbParameter? GetParameter(string name);

        WC_Result ExecuteNonQuery();

        WC_Result ExecuteNonQuery(out int affected);

        WC_Result ExecuteReader(out IWDB_DataReader? reader);

        WC_Result ExecuteScalar(out WDB_Value? value);
    }
}
