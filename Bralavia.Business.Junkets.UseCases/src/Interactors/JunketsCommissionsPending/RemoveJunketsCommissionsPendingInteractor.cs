/*
 * Deletes a pending commission record described by the request. The request is mapped to a
 * JunketsCommissionsPending entity and passed to the repository's Delete inside a transaction. The
 * transaction is committed when Delete succeeds; otherwise it is rolled back and Error is
 * reported. Because it derives from InteractorAction, it returns only a status and no value.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsPending
{
    public class RemoveJunketsCommissionsPendingInteractor : InteractorAction<RemoveJunketsCommissionsPendingInDto>
    {
        private readonly IMapper Mapper; private IJunketsCommissionsPendingRepository _junketsCommissionsPendingRepository => GetRepository<IJunketsCommissionsPendingRepository>();
        public RemoveJunketsCommissionsPendingInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsPendingRepository entityRepository)
            : base(unitOfWorkFactory,
                entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsPendingInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(RemoveJunketsCommissionsPendingInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();

            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsPending>(request);
            // Only the Success flag of the delete result is checked; any values it carries are not
            // read.
            if (_junketsCommissionsPendingRepository.Delete(entity).Success)
            {
                CommitTransaction();

                response.SetSuccess();

                return;
            }

            // Rollback happens before the error is written, matching the commit-then-success order
            // above.
            RollbackTransaction();

            response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
        }
    }
}
