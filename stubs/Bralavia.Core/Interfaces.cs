// Stand-in for the platform's interactor contracts (Bralavia.Core.Interfaces): only what the module calls.
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.Interfaces
{
    /// <summary>The run an interactor belongs to: nested interactors share it and its unit of work.</summary>
    public sealed class Context
    {
        public Context(IUnitOfWork unitOfWork) { UnitOfWork = unitOfWork; }

        public IUnitOfWork UnitOfWork { get; }
    }

    public interface IInteractor<TIn, TOut>
    {
        IRequestResult<TOut> Execute(TIn request);

        IRequestResult<TOut> Execute(Context context, TIn request);
    }

    public interface IInteractor<TOut>
    {
        IRequestResult<TOut> Execute();

        IRequestResult<TOut> Execute(Context context);
    }

    public interface IInteractorAction<TIn>
    {
        IRequestResult Execute(TIn request);

        IRequestResult Execute(Context context, TIn request);
    }
}
