/*
 * Stores one pending commission record and returns its Id. The request is mapped to a
 * JunketsCommissionsPending entity with the pending profile and added through the repository
 * inside a transaction. On success the transaction is committed before the output is built; on
 * failure it is rolled back and Error is reported.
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
    public class AddJunketsCommissionsPendingInteractor : Interactor<AddJunketsCommissionsPendingInDto, AddJunketsCommissionsPendingOutDto>
    {
        /// <summary>
        /// Mapper is built once per instance from the pending profile; the repository property
        /// calls the base GetRepository on each access.
        /// </summary>
        private readonly IMapper Mapper; private IJunketsCommissionsPendingRepository _junketsCommissionsPendingRepository => GetRepository<IJunketsCommissionsPendingRepository>();
        public AddJunketsCommissionsPendingInteractor(IUnitOfWorkFactory unitOfWorkFactory,
           IJunketsCommissionsPendingRepository entityRepository)
           : base(unitOfWorkFactory,
               entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsPendingInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(AddJunketsCommissionsPendingInDto request, IRequestResultBuilder<AddJunketsCommissionsPendingOutDto> response)
        {
            BeginTransaction();

            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsPending>(request);
            if (_junketsCommissionsPendingRepository.Add(entity).Success)
            {
                CommitTransaction();

                // Id is read from the same entity instance after Add, so a key the repository sets
                // on it is what the caller receives.
                response.AddValue(new AddJunketsCommissionsPendingOutDto() { Id = entity.Id });

                response.SetSuccess();

                return;
            }

            RollbackTransaction();

            response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
        }

    }
}
