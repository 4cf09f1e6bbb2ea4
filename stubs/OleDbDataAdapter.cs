// Stand-in for System.Data.OleDb.OleDbDataAdapter of the Access/Jet OleDb provider: fills tables
// through Mono.Data.Sqlite's SqliteDataAdapter. Only the members DAL uses.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand command)
        {
            selectCommand = command;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            selectCommand = new OleDbCommand(selectCommandText, connection);
        }

        public int Fill(DataTable dataTable)
        {
            return selectCommand.Run(command => new SqliteDataAdapter(command).Fill(dataTable));
        }

        public int Fill(DataSet dataSet)
        {
            return selectCommand.Run(command => new SqliteDataAdapter(command).Fill(dataSet));
        }
    }
}
