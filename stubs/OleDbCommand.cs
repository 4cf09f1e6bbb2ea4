// Stand-in for System.Data.OleDb.OleDbCommand of the Access/Jet OleDb provider: runs the program's
// Access SQL on SQLite through Mono.Data.Sqlite. Only the members DAL uses. The few Access forms
// that SQLite reads otherwise are rewritten first (ToSqlite); stored queries are kept as SQL text
// in the database table StoredQueries.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand
    {
        private SqliteCommand reading;

        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
            : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
            : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        // An SQLite transaction belongs to its connection: every command on the connection takes
        // part in it, so the transaction is only kept here.
        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public DbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public DbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return Run(command =>
            {
                reading = command;
                return command.ExecuteReader(behavior);
            });
        }

        public int ExecuteNonQuery()
        {
            return Run(command =>
            {
                using (command)
                {
                    return command.ExecuteNonQuery();
                }
            });
        }

        // Jet's Long Integer is 32-bit, so whole numbers come back as Int32 (DAL unboxes
        // @@identity with (int)).
        public object ExecuteScalar()
        {
            object value = Run(command =>
            {
                using (command)
                {
                    return command.ExecuteScalar();
                }
            });
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        public void Dispose()
        {
            if (reading != null)
            {
                reading.Dispose();
            }
        }

        // Builds the SQLite command and runs it; SQLite errors come out as OleDbException, as the
        // provider's do.
        internal T Run<T>(Func<SqliteCommand, T> action)
        {
            try
            {
                SqliteCommand command = Connection.Sqlite.CreateCommand();
                command.CommandText = CommandType == CommandType.StoredProcedure ? StoredQuery(CommandText) : ToSqlite(CommandText);
                foreach (OleDbParameter parameter in Parameters)
                {
                    command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
                }
                return action(command);
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        private string StoredQuery(string name)
        {
            using (SqliteCommand command = Connection.Sqlite.CreateCommand())
            {
                command.CommandText = "SELECT Sql FROM StoredQueries WHERE Name = ?";
                command.Parameters.Add(new SqliteParameter { Value = name });
                object sql = command.ExecuteScalar();
                if (sql == null)
                {
                    throw new OleDbException("The database has no query named '" + name + "'.", null);
                }
                return (string)sql;
            }
        }

        // The Access forms in the program's SQL, in SQLite's words: isnull(x), CDBL(x), text joined
        // with " + ", "delete * from" and @@identity.
        private static string ToSqlite(string sql)
        {
            const string argument = @"\(((?:[^()]|\([^()]*\))*)\)";
            sql = Regex.Replace(sql, "isnull" + argument, "($1 IS NULL)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, "CDBL" + argument, "CAST($1 AS REAL)", RegexOptions.IgnoreCase);
            sql = sql.Replace(" + ", " || ");
            sql = Regex.Replace(sql, @"delete\s+\*\s+from", "DELETE FROM", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, "@@identity", "last_insert_rowid()", RegexOptions.IgnoreCase);
        }
    }
}
