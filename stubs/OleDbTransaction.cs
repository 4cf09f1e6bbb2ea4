// Stand-in for System.Data.OleDb.OleDbTransaction of the Access/Jet OleDb provider, over an SQLite
// transaction (Mono.Data.Sqlite). Only the members DAL uses.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbTransaction
    {
        private readonly SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            sqlite = transaction;
        }

        public void Commit()
        {
            sqlite.Commit();
        }

        public void Rollback()
        {
            sqlite.Rollback();
        }
    }
}
