// Stand-in for the platform's data access contracts (Bralavia.Core.Infrastructure.DataAccess.Interfaces.*):
// only the members the module calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;

namespace Bralavia.Core.Infrastructure.DataAccess.Interfaces
{
    public interface IUnitOfWorkFactory
    {
        IUnitOfWork Create();
    }

    /// <summary>One connection and its transaction; Begin/Commit nest, and only the outermost pair reaches the database.</summary>
    public interface IUnitOfWork : IDisposable
    {
        IDbTransaction Transaction { get; }

        /// <summary>Begin calls not yet committed or rolled back.</summary>
        int Level { get; }

        void Begin();

        void Commit();

        void Rollback();

        /// <summary>Closes what a run left open, back to <paramref name="level"/>; at 0 it rolls all of it back.</summary>
        void Unwind(int level);
    }
}

namespace Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base
{
    public abstract class Model
    {
    }

    public class RepositoryResult
    {
        public bool Success { get; protected set; }

        public void SetSuccess() { Success = true; }
    }

    public class RepositoryResult<T> : RepositoryResult
    {
        public IEnumerable<T> Values { get; private set; } = new List<T>();

        public void SetSuccess(IEnumerable<T> values) { Values = values.ToList(); Success = true; }

        public void SetSuccess(T value) { SetSuccess(new List<T> { value }); }
    }

    public class QueryResult<T>
    {
        public QueryResult(IEnumerable<T> values) { Values = values; }

        public IEnumerable<T> Values { get; }
    }
}

namespace Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories
{
    public interface IReadRepository<T> where T : Model
    {
        RepositoryResult<T> GetById(T model);

        RepositoryResult<T> GetAll();
    }

    public interface IWriteRepository<T> where T : Model
    {
        RepositoryResult Add(T entity);

        RepositoryResult Add(IEnumerable<T> entities);

        RepositoryResult Update(T entity);

        RepositoryResult Update(IEnumerable<T> entities);

        RepositoryResult Delete(T entity);
    }
}

namespace Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers
{
    /// <summary>Links a statement parameter (Name) to the column whose value is read from each entity (field).</summary>
    public class QueryParam
    {
        public string Name { get; set; }

        public string field { get; set; }
    }
}
