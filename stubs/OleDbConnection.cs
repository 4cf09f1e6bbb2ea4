// Stand-in for System.Data.OleDb.OleDbConnection of the Access/Jet OleDb provider: the program's
// database is an SQLite file, opened through Mono.Data.Sqlite. Only the members DAL uses.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        // The Jet keys of the connection string (Provider, Data Source) are read by SQLite as well;
        // like Jet, a missing database file is an error, not a new empty database.
        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(connectionString + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        // Jet takes no lock when a transaction begins. A deferred SQLite transaction does the same,
        // so another connection opened meanwhile (AddUpdateWAInfo) can still write and commit.
        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction(IsolationLevel.ReadCommitted));
        }
    }
}
