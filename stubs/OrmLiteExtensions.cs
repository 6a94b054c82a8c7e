/*
 * Stand-in for the ServiceStack.OrmLite IDbConnection extensions that src/ calls, working on the
 * SQLite connection that SqlServerDialect opens. The SQL is built from T's public properties: the
 * [PrimaryKey] property is SQLite's INTEGER PRIMARY KEY, an [AutoIncrement] one is left out of
 * Insert, and values always go in as parameters. SQLite has no schemas, so [Schema] (such as
 * "dbo") is ignored and the table is named after the class alone.
 */
using ServiceStack.DataAnnotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace ServiceStack.OrmLite
{
    public static class OrmLiteExtensions
    {
        /// <summary>
        /// OrmLite's CreateTableIfNotExists returns a bool saying whether the table was created;
        /// this stub returns nothing, and ColumnType gives every column other than int and long the
        /// type TEXT.
        /// </summary>
        public static void CreateTableIfNotExists<T>(this IDbConnection db)
        {
            var columns = Columns<T>().Select(p => Quote(p.Name) + " " +
                (p.IsDefined(typeof(PrimaryKeyAttribute)) ? "INTEGER PRIMARY KEY" : ColumnType(p.PropertyType)));
            Execute(db, $"CREATE TABLE IF NOT EXISTS {Table<T>()} ({string.Join(", ", columns)})", new object[0]);
        }

        public static List<T> Select<T>(this IDbConnection db) where T : new()
        {
            var columns = Columns<T>();
            var rows = new List<T>();
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = $"SELECT {string.Join(", ", columns.Select(p => Quote(p.Name)))} FROM {Table<T>()}";
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new T();
                        for (var i = 0; i < columns.Length; i++)
                            if (!reader.IsDBNull(i))
                                columns[i].SetValue(row, columns[i].PropertyType == typeof(DateTime)
                                    ? reader.GetDateTime(i)
                                    : Convert.ChangeType(reader.GetValue(i), columns[i].PropertyType, CultureInfo.InvariantCulture));
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>
        /// OrmLite's Insert returns a long, which is the new id when selectIdentity is true; this
        /// stub returns nothing.
        /// </summary>
        public static void Insert<T>(this IDbConnection db, T obj)
        {
            var columns = Columns<T>().Where(p => !p.IsDefined(typeof(AutoIncrementAttribute))).ToArray();
            var names = string.Join(", ", columns.Select(p => Quote(p.Name)));
            var parameters = string.Join(", ", columns.Select((p, i) => "@p" + i));
            Execute(db, $"INSERT INTO {Table<T>()} ({names}) VALUES ({parameters})",
                columns.Select(p => p.GetValue(obj)).ToArray());
        }

        /// <summary>
        /// Single throws unless exactly one property has [PrimaryKey], and nothing is returned;
        /// OrmLite's Update returns the affected row count and also accepts an Id property as the
        /// key.
        /// </summary>
        public static void Update<T>(this IDbConnection db, T obj)
        {
            var key = Columns<T>().Single(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
            var others = Columns<T>().Where(p => p != key).ToArray();
            var sets = string.Join(", ", others.Select((p, i) => $"{Quote(p.Name)} = @p{i}"));
            Execute(db, $"UPDATE {Table<T>()} SET {sets} WHERE {Quote(key.Name)} = @p{others.Length}",
                others.Append(key).Select(p => p.GetValue(obj)).ToArray());
        }

        private static PropertyInfo[] Columns<T>() =>
            typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();

        private static string Table<T>() => Quote(typeof(T).Name);

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private static string ColumnType(Type type) =>
            type == typeof(int) || type == typeof(long) ? "INTEGER" : "TEXT";

        private static void Execute(IDbConnection db, string sql, object[] values)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = sql;
                for (var i = 0; i < values.Length; i++)
                {
                    var parameter = cmd.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(parameter);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
