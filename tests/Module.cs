using System;
using System.Globalization;
using System.IO;
using Bralavia.Business.Junkets.Adapters;
using Microsoft.Data.Sqlite;
using Xunit;

// Every test registers the module on its own database, and the registration is process-wide (AppHelper).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bralavia.Business.Junkets.Tests
{
    /// <summary>A fresh database file with the module registered on it, the way the README example starts.</summary>
    public sealed class Module
    {
        public Module()
        {
            string file = Path.Combine(Path.GetTempPath(), "junkets-test-" + Guid.NewGuid().ToString("N") + ".db");
            ConnectionString = "Data Source=" + file;
            JunketsModule.CreateDatabase(ConnectionString);
            JunketsModule.Register(ConnectionString);
        }

        public string ConnectionString { get; }

        public static string Date(DateTime value) => value.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);

        /// <summary>Writes host rows (ACCOUNTS, FLAGS, ...) that the module reads but does not own.</summary>
        public void Host(string sql)
        {
            using var connection = new SqliteConnection(ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        public long Count(string table)
        {
            using var connection = new SqliteConnection(ConnectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT COUNT(*) FROM " + table;
            return (long)command.ExecuteScalar();
        }
    }
}
