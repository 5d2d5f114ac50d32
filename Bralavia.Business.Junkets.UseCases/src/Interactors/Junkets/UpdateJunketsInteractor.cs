/*
 * Updates a junket: the request DTO is mapped to a Junkets entity and passed to the repository's
 * Update inside a transaction. On success the transaction is committed and success is reported
 * with no value; on failure it is rolled back and the Error code is set.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class UpdateJunketsInteractor
                : Interactor<
                        UpdateJunketsInDto,
                        UpdateJunketsOutDto>
    {

        /// <summary>
        /// Built per instance from JunketsInteractorProfile alone, so the request-to-entity mapping
        /// must be declared there.
        /// </summary>
        private readonly IMapper Mapper;

        private IJunketsRepository _junketsRepository => GetRepository<IJunketsRepository>();

        public UpdateJunketsInteractor(
            IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsRepository entityRepository

        )
                : base(unitOfWorkFactory, entityRepository)
        {
            
            Mapper = new MapperConfiguration(
                    cfg => {
                        cfg.AddProfile<JunketsInteractorProfile>();
                    }
                 ).CreateMapper();

        }

        protected override void OnExecute(UpdateJunketsInDto request, IRequestResultBuilder<UpdateJunketsOutDto> response)
        {
            // The transaction opens before the mapping and the call, and each branch below closes
            // it.
            BeginTransaction();

            // Which row is changed depends on the key fields JunketsInteractorProfile copies from
            // the request into the entity.
            var result = _junketsRepository.Update(Mapper.Map<Domain.Entities.Junkets>(request));
            if (result.Success)
            {
                CommitTransaction();
                // No output value is added; callers get only the status.
                response.SetSuccess();
            }
            else
            {
                RollbackTransaction();
                response.SetError(
                    (int)StatusCodeResult.Error,
                    StatusCodeResult.Error.ToString()
                );
            }

        }
    }
}
