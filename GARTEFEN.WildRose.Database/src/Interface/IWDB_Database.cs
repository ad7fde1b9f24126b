/*
 * Declares a database connection that connects from a connection string, runs explicit
 * transactions, and creates IWDB_Command objects from SQL text or a procedure name.
 */
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Database.Interface
{
    public interface IWDB_Database
    {
        void Disconnect();

        WC_Result Connect(string connStr);

        WC_Result BeginTransaction();

        WC_Result CommitTransaction();

        WC_Result RollbackTransaction();

        WC_Result CreateCommandText(string commandText, out IWDB_Command? command);

        WC_Result CreateCommandProcedure(string procedureName, out IWDB_Command? command);
    }
}
