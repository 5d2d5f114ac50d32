using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    /// <summary>
    /// Class HasVisitsTodayInteractor.
    /// </summary>
    /// <seealso cref="Interactor{In, Out}"/>
    public class HasVisitsTodayInteractor : Interactor<HasVisitsTodayInDto, HasVisitsTodayOutDto>
    {
        /// <summary>
        /// Gets the junkets commissions movements repository.
        /// </summary>
        /// <value>The junkets commissions movements repository.</value>
        private IJunketsCommissionsMovementsRepository _junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();
        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="HasVisitsTodayInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="junketsCommissionsMovementsRepository">The junkets commissions movements repository.</param>
        public HasVisitsTodayInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsMovementsRepository junketsCommissionsMovementsRepository) : base(unitOfWorkFactory, junketsCommissionsMovementsRepository)
        {
            // Each instance builds its own mapper from the shared profile, so a change to that
            // profile affects every handler in this folder.
            _mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                    .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(HasVisitsTodayInDto request, IRequestResultBuilder<HasVisitsTodayOutDto> response)
        {
            // The read runs inside a transaction like the other handlers, and it is committed on
            // both the success and the error path.
            BeginTransaction();

            // The request is mapped to the repository's filter type through the shared
            // commissions-movements profile, so that profile must define this mapping.
            var filter = _mapper.Map<HasVisitsTodayFilter>(request);
            var result = _junketsCommissionsMovementsRepository.HasVisitToday(filter);
            if (result.Success)
            {
                // Only the first value is used. If the repository returns no values, HasVisit
                // falls back to false, the default for bool.
                response.AddValue(new HasVisitsTodayOutDto { HasVisit = result.Values.FirstOrDefault() });
                response.SetSuccess();
            }
            else
            {
                // A failed lookup reports the generic action error. The repository's own error
                // detail is not passed on to the caller.
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
            }

            CommitTransaction();
        }
    }
}
