// Stand-in for the platform's SQL Server data access: runs the module's SQL on SQLite through
// Microsoft.Data.Sqlite and Dapper. On the way in it rewrites the few T-SQL forms SQLite lacks
// (ISNULL( -> IFNULL(, SELECT TOP n -> LIMIT n, DELETE a FROM t a JOIN ...); GETDATE() is a function
// registered on each connection that reads the database clock (WGDB.Now).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Database;
using Dapper;
using Microsoft.Data.Sqlite;

namespace Bralavia.Core.Infrastructure.DataAccess
{
    public class UnitOfWorkFactory : IUnitOfWorkFactory
    {
        private readonly string connectionString;

        public UnitOfWorkFactory(string connectionString) { this.connectionString = connectionString; }

        public IUnitOfWork Create() => new UnitOfWork(Open(connectionString));

        /// <summary>Applies the host's tables (stand-in schema) and then the module's schema to a new database.</summary>
        public static void CreateDatabase(string connectionString, string moduleSchema)
        {
            using var connection = Open(connectionString);
            using var stream = typeof(UnitOfWorkFactory).Assembly.GetManifestResourceStream("HostSchema.sql");
            connection.Execute(new StreamReader(stream).ReadToEnd());
            connection.Execute(moduleSchema);
        }

        private static SqliteConnection Open(string connectionString)
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            connection.CreateFunction("GETDATE", () => SqlValues.Format(WGDB.Now));
            return connection;
        }
    }

    internal sealed class UnitOfWork : IUnitOfWork
    {
        private readonly SqliteConnection connection;
        private SqliteTransaction transaction;
        private bool doomed;

        public UnitOfWork(SqliteConnection connection) { this.connection = connection; }

        public IDbTransaction Transaction => transaction;

        public int Level { get; private set; }

        public void Begin()
        {
            if (Level++ == 0)
            {
                transaction = connection.BeginTransaction();
                doomed = false;
            }
        }

        public void Commit()
        {
            if (Level == 0) return;
            if (--Level == 0) End(!doomed);
        }

        public void Rollback()
        {
            if (Level == 0) return;
            End(false);
            doomed = true;
            // An outer run goes on in a fresh transaction that its commit will roll back too.
            if (--Level > 0) transaction = connection.BeginTransaction();
        }

        public void Unwind(int level)
        {
            if (Level <= level) return;
            if (level == 0) End(false);
            Level = level;
        }

        public void Dispose()
        {
            transaction?.Dispose();
            connection.Dispose();
        }

        private void End(bool commit)
        {
            if (commit) transaction.Commit(); else transaction.Rollback();
            transaction.Dispose();
            transaction = null;
        }
    }

    /// <summary>How values travel between .NET and SQLite: one sortable text form for dates, numbers for enums and bools.</summary>
    internal static class SqlValues
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        public static string Format(DateTime value) => value.ToString(DateFormat, CultureInfo.InvariantCulture);

        public static object ToDb(object value)
        {
            switch (value)
            {
                case null: return null;
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                case bool b: return b ? 1L : 0L;
                case DateTime d: return Format(d);
                default: return value;
            }
        }

        public static object FromDb(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
            {
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (target == typeof(DateTime) && value is string date) return DateTime.Parse(date, CultureInfo.InvariantCulture);
            if (target == typeof(bool) && value is string flag) return flag == "1" || flag.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static bool IsScalar(Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsPrimitive || target.IsEnum || target == typeof(string) || target == typeof(decimal) || target == typeof(DateTime);
        }
    }

    /// <summary>Rewrites, on the way in, the T-SQL forms the module's SQL uses and SQLite lacks.</summary>
    internal static class SqlDialect
    {
        private static readonly Regex IsNull = new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex DeleteJoin = new Regex(@"^\s*DELETE\s+(\w+)\s+FROM\s+(\w+)\s+(\w+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Parameter = new Regex(@"@(\w+)");

        public static string Rewrite(string sql)
        {
            sql = IsNull.Replace(sql, "IFNULL(");
            Match top = Top.Match(sql);
            if (top.Success)
            {
                sql = sql.Remove(top.Index, top.Length).Insert(top.Index, "SELECT ").TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            }
            Match delete = DeleteJoin.Match(sql);
            if (delete.Success)
            {
                sql = $"DELETE FROM {delete.Groups[2].Value} WHERE rowid IN (SELECT {delete.Groups[1].Value}.rowid FROM {delete.Groups[2].Value} {delete.Groups[3].Value} {delete.Groups[4].Value})";
            }
            return sql;
        }

        /// <summary>Binds each @pX of the statement to the property pX or X of the parameter object.</summary>
        public static DynamicParameters Bind(string sql, object parameters)
        {
            var bound = new DynamicParameters();
            foreach (string name in Parameter.Matches(sql).Select(m => m.Groups[1].Value).Distinct())
            {
                PropertyInfo property = Find(parameters, name)
                    ?? (name.Length > 1 && char.ToLowerInvariant(name[0]) == 'p' ? Find(parameters, name.Substring(1)) : null)
                    ?? throw new InvalidOperationException("No value is given for @" + name);
                bound.Add(name, SqlValues.ToDb(property.GetValue(parameters)));
            }
            return bound;
        }

        private static PropertyInfo Find(object parameters, string name) =>
            parameters?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
    }
}
