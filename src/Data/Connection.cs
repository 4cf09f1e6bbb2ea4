using System;
using System.Configuration;
using System.Data.OleDb;
using System.IO;

namespace AppUI.Data
{
    /// <summary>
    /// Gives DAL its connections to the program's database: the file named by the Database setting
    /// (Winflows.mdb when it is not set), beside the executable unless the setting is a full path.
    /// </summary>
    internal static class Connection
    {
        public static OleDbConnection GetConnection()
        {
            string database = ConfigurationManager.AppSettings["Database"] ?? "Winflows.mdb";
            return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, database));
        }
    }
}
