// Stand-in for System.Data.OleDb.OleDbException of the Access/Jet OleDb provider: the error raised
// when the database (SQLite, through Mono.Data.Sqlite) rejects a statement.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
