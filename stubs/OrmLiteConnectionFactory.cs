/*
 * Stand-in for ServiceStack.OrmLite's connection factory and ServiceStack.OrmLite.SqlServer's
 * dialect, which no registry here serves. No SQL Server runs here either: SqlServerDialect.Provider
 * hands the connection string as the caller gives it (for example "Data Source=credentials.db") to
 * SQLite through Microsoft.Data.Sqlite.
 */
using Microsoft.Data.Sqlite;
using System.Data;

namespace ServiceStack.OrmLite
{
    public sealed class SqlServerDialect
    {
        public static readonly SqlServerDialect Provider = new SqlServerDialect();

        private SqlServerDialect() { }

        internal IDbConnection CreateConnection(string connectionString) => new SqliteConnection(connectionString);
    }

    public class OrmLiteConnectionFactory
    {
        private readonly string _connectionString;
        private readonly SqlServerDialect _dialectProvider;

        public OrmLiteConnectionFactory(string connectionString, SqlServerDialect dialectProvider)
        {
            _connectionString = connectionString;
            _dialectProvider = dialectProvider;
        }

        public IDbConnection OpenDbConnection()
        {
            var db = _dialectProvider.CreateConnection(_connectionString);
            db.Open();
            return db;
        }
    }
}
