using AutoMapper;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    /// <summary>
    /// Class RemoveJunketsCommissionsMovementsInteractor.
    /// </summary>
    /// <seealso cref="InteractorAction{In}"/>
    public class RemoveJunketsCommissionsMovementsInteractor : InteractorAction<RemoveJunketsCommissionsMovementsInDto>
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
        /// Initializes a new instance of the <see cref="RemoveJunketsCommissionsMovementsInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="entityRepository">The entity repository.</param>
        public RemoveJunketsCommissionsMovementsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsMovementsRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                                    .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(RemoveJunketsCommissionsMovementsInDto request, IRequestResultBuilder response)
        {
            // The delete runs in its own transaction and is committed only when the repository
            // reports success.
            BeginTransaction();

            // The request is turned into a full entity because the repository's Delete takes an
            // entity and not just a key.
            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsMovements>(request);

            var value = _junketsCommissionsMovementsRepository.Delete(entity);

            if (value.Success)
            {
                CommitTransaction();
                response.SetSuccess();
            }
            else
            {
                // A failed delete is rolled back and reported with the generic action error code.
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
            }
        }
    }
}
