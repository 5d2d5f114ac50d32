/*
 * Updates a pending commission record from the request. The request is mapped to a
 * JunketsCommissionsPending entity with the pending profile and passed to the repository's Update
 * inside a transaction. Success commits and marks the response successful; failure rolls back and
 * reports Error.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsPending
{
    public class UpdateJunketsCommissionsPendingInteractor : Interactor<UpdateJunketsCommissionsPendingInDto, UpdateJunketsCommissionsPendingOutDto>
    {
        /// <summary>
        /// The repository property calls the base GetRepository on each access; the mapper is
        /// created once in the constructor.
        /// </summary>
        private readonly IMapper Mapper; private IJunketsCommissionsPendingRepository _junketsCommissionsPendingRepository => GetRepository<IJunketsCommissionsPendingRepository>();
        public UpdateJunketsCommissionsPendingInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsPendingRepository entityRepository)
            : base(unitOfWorkFactory,
                entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsPendingInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(UpdateJunketsCommissionsPendingInDto request, IRequestResultBuilder<UpdateJunketsCommissionsPendingOutDto> response)
        {
            BeginTransaction();

            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsPending>(request);
            // Only the Success flag of the update is checked; the updated entity is not read back.
            if (_junketsCommissionsPendingRepository.Update(entity).Success)
            {
                CommitTransaction();

                // Success is set without adding an UpdateJunketsCommissionsPendingOutDto, so
                // callers receive a status and no value.
                response.SetSuccess();

                return;
            }

            RollbackTransaction();

            response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
        }
    }
}
