// Stand-in for the platform's interactor base classes (Bralavia.Core.Infrastructure.Interactors).
// A run from outside gets its own unit of work; a run with Execute(Context, ...) shares the caller's.
// Whatever a run leaves neither committed nor rolled back is undone: in full for the outermost run.
using System;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.Infrastructure.Interactors
{
    public abstract class InteractorBase
    {
        private readonly IUnitOfWorkFactory unitOfWorkFactory;
        private readonly object[] dependencies;

        protected InteractorBase(IUnitOfWorkFactory unitOfWorkFactory, params object[] dependencies)
        {
            this.unitOfWorkFactory = unitOfWorkFactory ?? throw new ArgumentNullException(nameof(unitOfWorkFactory));
            this.dependencies = dependencies ?? new object[0];
        }

        protected Context Context { get; private set; }

        protected TRepository GetRepository<TRepository>()
        {
            TRepository repository = dependencies.OfType<TRepository>().First();
            ((IUnitOfWorkBound)repository).UnitOfWork = Context.UnitOfWork;
            return repository;
        }

        protected TInteractor GetInteractor<TInteractor>() => dependencies.OfType<TInteractor>().First();

        protected void BeginTransaction() => Context.UnitOfWork.Begin();

        protected void CommitTransaction() => Context.UnitOfWork.Commit();

        protected void RollbackTransaction() => Context.UnitOfWork.Rollback();

        protected void Run(Context context, Action body)
        {
            Context previous = Context;
            IUnitOfWork own = context == null ? unitOfWorkFactory.Create() : null;
            Context = context ?? new Context(own);
            int level = context == null ? 0 : context.UnitOfWork.Level;
            try
            {
                body();
            }
            finally
            {
                Context.UnitOfWork.Unwind(level);
                own?.Dispose();
                Context = previous;
            }
        }
    }

    public abstract class Interactor<TIn, TOut> : InteractorBase, IInteractor<TIn, TOut>
    {
        protected Interactor(IUnitOfWorkFactory unitOfWorkFactory, params object[] dependencies) : base(unitOfWorkFactory, dependencies) { }

        public IRequestResult<TOut> Execute(TIn request) => Execute(null, request);

        public IRequestResult<TOut> Execute(Context context, TIn request)
        {
            var result = new RequestResult<TOut>();
            Run(context, () => OnExecute(request, result));
            return result;
        }

        protected abstract void OnExecute(TIn request, IRequestResultBuilder<TOut> response);
    }

    public abstract class Interactor<TOut> : InteractorBase, IInteractor<TOut>
    {
        protected Interactor(IUnitOfWorkFactory unitOfWorkFactory, params object[] dependencies) : base(unitOfWorkFactory, dependencies) { }

        public IRequestResult<TOut> Execute() => Execute(null);

        public IRequestResult<TOut> Execute(Context context)
        {
            var result = new RequestResult<TOut>();
            Run(context, () => OnExecute(result));
            return result;
        }

        protected abstract void OnExecute(IRequestResultBuilder<TOut> response);
    }

    public abstract class InteractorAction<TIn> : InteractorBase, IInteractorAction<TIn>
    {
        protected InteractorAction(IUnitOfWorkFactory unitOfWorkFactory, params object[] dependencies) : base(unitOfWorkFactory, dependencies) { }

        public IRequestResult Execute(TIn request) => Execute(null, request);

        public IRequestResult Execute(Context context, TIn request)
        {
            var result = new RequestResult();
            Run(context, () => OnExecute(request, result));
            return result;
        }

        protected abstract void OnExecute(TIn request, IRequestResultBuilder response);
    }
}
