using AutoMapper;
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
    /// Class UpdateJunketsCommissionsMovementsInteractor.
    /// </summary>
    /// <seealso cref="Interactor{In, Out}"/>
    public class UpdateJunketsCommissionsMovementsInteractor : Interactor<UpdateJunketsCommissionsMovementsInDto, UpdateJunketsCommissionsMovementsOutDto>
    {
        /// <summary>
        /// Gets the junkets commissions movements repository.
        /// </summary>
        /// <value>The junkets commissions movements repository.</value>
        private IJunketsCommissionsMovementsRepository _junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();

        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper Mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateJunketsCommissionsMovementsInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="entityRepository">The entity repository.</param>
        public UpdateJunketsCommissionsMovementsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsMovementsRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                                    .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(UpdateJunketsCommissionsMovementsInDto request, IRequestResultBuilder<UpdateJunketsCommissionsMovementsOutDto> response)
        {
            // The single-row update is wrapped in a transaction so that a failed update can be
            // rolled back.
            BeginTransaction();

            // The entity is built only from the request by the shared profile. No stored row is
            // loaded first, so any fields the mapping leaves out are sent in their mapped state.
            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsMovements>(request);

            var value = _junketsCommissionsMovementsRepository.Update(entity);

            if (value.Success)
            {
                // The commit happens before success is reported. A failed update rolls back and
                // returns the generic action error.
                CommitTransaction();
                response.SetSuccess();
            }
            else
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
            }
        }
    }
}
