// Stand-in for the platform's repositories (Bralavia.Core.Infrastructure.DataAccess.Repositories and .Extensions):
// DataAdapterManager<T> runs SQL and maps rows through the entities' [Table]/[Column]/[Key] metadata;
// RepositoryWrite<T> gives the generic add, update, delete and reads from that metadata.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;
using System.Reflection;
using Bralavia.Core.Adapters.Enums;
using Bralavia.Core.Infrastructure.DataAccess.Extensions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;
using Dapper;

namespace Bralavia.Core.Infrastructure.DataAccess.Extensions
{
    public static class ColumnListExtensions
    {
        public static string ColumnList(this IEnumerable<string> columns) => string.Join(", ", columns);
    }
}

namespace Bralavia.Core.Infrastructure.DataAccess.Repositories
{
    /// <summary>Table name and columns of an entity type, read from its attributes.</summary>
    public class TypeMeta
    {
        public TypeMeta(Type type)
        {
            TableName = type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name;
            Columns = type.GetProperties().Where(p => p.GetCustomAttribute<ColumnAttribute>() != null).ToList();
        }

        public string TableName { get; }

        public IEnumerable<string> AllNameColumns => Columns.Select(ColumnName);

        internal IReadOnlyList<PropertyInfo> Columns { get; }

        internal IEnumerable<PropertyInfo> Keys => Columns.Where(p => p.GetCustomAttribute<KeyAttribute>() != null);

        internal static string ColumnName(PropertyInfo property) => property.GetCustomAttribute<ColumnAttribute>()?.Name ?? property.Name;

        internal static bool IsIdentity(PropertyInfo property) =>
            property.GetCustomAttribute<DatabaseGeneratedAttribute>()?.DatabaseGeneratedOption == DatabaseGeneratedOption.Identity;
    }

    public class DataAdapterManager<T>
    {
        public TypeMeta TypeMeta { get; } = new TypeMeta(typeof(T));

        public QueryResult<T> Query(string sql, IDbTransaction transaction) => Query<T>(sql, null, transaction);

        public QueryResult<T> Query(string sql, object parameters, IDbTransaction transaction) => Query<T>(sql, parameters, transaction);

        public QueryResult<U> Query<U>(string sql, object parameters, IDbTransaction transaction)
        {
            using IDataReader reader = Connection(transaction).ExecuteReader(SqlDialect.Rewrite(sql), SqlDialect.Bind(sql, parameters), transaction);
            var rows = new List<U>();
            while (reader.Read()) rows.Add(Map<U>(reader));
            return new QueryResult<U>(rows);
        }

        /// <summary>The first column of the first row; no values when there is no row.</summary>
        public QueryResult<U> ExecuteScalar<U>(string sql, object parameters, IDbTransaction transaction)
        {
            using IDataReader reader = Connection(transaction).ExecuteReader(SqlDialect.Rewrite(sql), SqlDialect.Bind(sql, parameters), transaction);
            var values = new List<U>();
            if (reader.Read()) values.Add((U)SqlValues.FromDb(reader.GetValue(0), typeof(U)));
            return new QueryResult<U>(values);
        }

        /// <summary>Runs the statement once per entity, each QueryParam reading its column's value from that entity.</summary>
        public void BatchUpdate(string sql, IEnumerable<QueryParam> queryParams, IEnumerable<T> entities, IDbTransaction transaction)
        {
            foreach (T entity in entities)
            {
                var parameters = new DynamicParameters();
                foreach (QueryParam queryParam in queryParams)
                {
                    PropertyInfo column = TypeMeta.Columns.First(p => string.Equals(TypeMeta.ColumnName(p), queryParam.field, StringComparison.OrdinalIgnoreCase));
                    parameters.Add(queryParam.Name, SqlValues.ToDb(column.GetValue(entity)));
                }
                Connection(transaction).Execute(SqlDialect.Rewrite(sql), parameters, transaction);
            }
        }

        internal void Execute(string sql, object parameters, IDbTransaction transaction) =>
            Connection(transaction).Execute(SqlDialect.Rewrite(sql), SqlDialect.Bind(sql, parameters), transaction);

        private static IDbConnection Connection(IDbTransaction transaction) =>
            transaction?.Connection ?? throw new InvalidOperationException("The repository runs outside a transaction");

        /// <summary>Maps a row by column name ([Column] name or property name, any case); the first of two same-named columns wins.</summary>
        private static U Map<U>(IDataReader reader)
        {
            if (SqlValues.IsScalar(typeof(U))) return (U)SqlValues.FromDb(reader.GetValue(0), typeof(U));
            U row = Activator.CreateInstance<U>();
            var properties = typeof(U).GetProperties().Where(p => p.CanWrite).ToList();
            var set = new HashSet<PropertyInfo>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                PropertyInfo property = properties.FirstOrDefault(p => string.Equals(TypeMeta.ColumnName(p), name, StringComparison.OrdinalIgnoreCase))
                    ?? properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (property != null && set.Add(property)) property.SetValue(row, SqlValues.FromDb(reader.GetValue(i), property.PropertyType));
            }
            return row;
        }
    }

    internal interface IUnitOfWorkBound
    {
        IUnitOfWork UnitOfWork { set; }
    }

    /// <summary>Writes log lines to standard error.</summary>
    public static class Log
    {
        public static void Write(LoggerEnums.LogLevel level, string message) => Console.Error.WriteLine($"[{level}] {message}");
    }

    public abstract class RepositoryWrite<T> : IWriteRepository<T>, IReadRepository<T>, IUnitOfWorkBound where T : Model
    {
        public string Name => GetType().Name;

        /// <summary>The unit of work of the interactor run that asked for this repository.</summary>
        public IUnitOfWork UnitOfWork { get; set; }

        protected IDbTransaction Transaction => UnitOfWork?.Transaction;

        protected DataAdapterManager<T> DataAdapterManager { get; } = new DataAdapterManager<T>();

        protected RepositoryResult<TValue> Execute<TValue>(Func<object, RepositoryResult<TValue>> action, object model) => Guard(() => action(model));

        protected RepositoryResult Execute(Func<RepositoryResult> action, object model) => Guard(action);

        /// <summary>Runs the action; a failure is logged and gives a result that is not successful.</summary>
        private TResult Guard<TResult>(Func<TResult> action) where TResult : RepositoryResult, new()
        {
            try
            {
                return action();
            }
            catch (Exception ex)
            {
                Log.Write(LoggerEnums.LogLevel.Error, "Error in Repository." + Name + ": " + ex.Message);
                return new TResult();
            }
        }

        public virtual RepositoryResult Add(T entity) => Add(new[] { entity });

        /// <summary>Inserts every entity and sets the identity key on each one that was passed.</summary>
        public virtual RepositoryResult Add(IEnumerable<T> entities) => Execute(() =>
        {
            TypeMeta meta = DataAdapterManager.TypeMeta;
            var columns = meta.Columns.Where(p => !TypeMeta.IsIdentity(p)).ToList();
            string sql = $"INSERT INTO {meta.TableName} ({columns.Select(TypeMeta.ColumnName).ColumnList()}) VALUES ({string.Join(", ", columns.Select(p => "@" + p.Name))})";
            PropertyInfo identity = meta.Columns.FirstOrDefault(TypeMeta.IsIdentity);
            foreach (T entity in entities)
            {
                DataAdapterManager.Execute(sql, entity, Transaction);
                if (identity != null)
                {
                    long id = DataAdapterManager.ExecuteScalar<long>("SELECT last_insert_rowid()", null, Transaction).Values.First();
                    identity.SetValue(entity, SqlValues.FromDb(id, identity.PropertyType));
                }
            }
            return Succeeded();
        }, entities);

        public virtual RepositoryResult Update(T entity) => Update(new[] { entity });

        public virtual RepositoryResult Update(IEnumerable<T> entities) => Execute(() =>
        {
            TypeMeta meta = DataAdapterManager.TypeMeta;
            string sets = string.Join(", ", meta.Columns.Except(meta.Keys).Select(p => $"{TypeMeta.ColumnName(p)} = @{p.Name}"));
            foreach (T entity in entities) DataAdapterManager.Execute($"UPDATE {meta.TableName} SET {sets} WHERE {KeyCondition()}", entity, Transaction);
            return Succeeded();
        }, entities);

        public virtual RepositoryResult Delete(T entity) => Execute(() =>
        {
            DataAdapterManager.Execute($"DELETE FROM {DataAdapterManager.TypeMeta.TableName} WHERE {KeyCondition()}", entity, Transaction);
            return Succeeded();
        }, entity);

        public RepositoryResult<T> GetAll() => Execute(m =>
        {
            var result = new RepositoryResult<T>();
            result.SetSuccess(DataAdapterManager.Query($"SELECT {DataAdapterManager.TypeMeta.AllNameColumns.ColumnList()} FROM {DataAdapterManager.TypeMeta.TableName}", Transaction).Values);
            return result;
        }, null);

        public RepositoryResult<T> GetById(T model) => Execute(m =>
        {
            var result = new RepositoryResult<T>();
            result.SetSuccess(DataAdapterManager.Query($"SELECT {DataAdapterManager.TypeMeta.AllNameColumns.ColumnList()} FROM {DataAdapterManager.TypeMeta.TableName} WHERE {KeyCondition()}", model, Transaction).Values);
            return result;
        }, model);

        private static RepositoryResult Succeeded()
        {
            var result = new RepositoryResult();
            result.SetSuccess();
            return result;
        }

        private string KeyCondition() => string.Join(" AND ", DataAdapterManager.TypeMeta.Keys.Select(p => $"{TypeMeta.ColumnName(p)} = @{p.Name}"));
    }
}
