/*
 * Removes the flag links of one flyer, looked up by flyer id. The request is mapped to a flyer
 * flag entity only to read its FlyerId, which is passed to the repository inside a transaction.
 * Success commits and reports success; failure rolls back and sets the generic error code.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags
{
    public class RemoveFlagsLinkedFlyerInteractor : InteractorAction<RemoveFlagsLinkedFlyerInDto>
    {
        private readonly IMapper Mapper;
        private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();
        public RemoveFlagsLinkedFlyerInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
            : base(unitOfWorkFactory, entityRepository)
        {
            // Same flyer flags profile as GetFlagsByFlyerIdInteractor; here it is used only for
            // the request mapping below.
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersFlagsInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(RemoveFlagsLinkedFlyerInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();
            // The mapped entity is discarded after FlyerId is read, so only that one field of the
            // request matters to the delete.
            var removeFlagsLinkedFlyerResult = _junketsFlyersFlagsRepository.DeleteFlagsLinkedFlyer(Mapper.Map<Bralavia.Business.Junkets.Domain.Entities.JunketsFlyersFlags>(request).FlyerId);
            // Commit and rollback are both decided here, unlike the read interactors, which commit
            // regardless of the result.
            if (removeFlagsLinkedFlyerResult.Success)
            {
                CommitTransaction();
                response.SetSuccess();
            }
            else
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }
        }
    }
}
