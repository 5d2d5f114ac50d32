/*
 * Creates a junket: the request DTO is mapped to a Junkets entity and passed to the junkets
 * repository inside a transaction. The transaction is committed only when the repository reports
 * success, and the new entity's Id is then returned; otherwise it is rolled back and the Error
 * status code is set.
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
    public class AddJunketsInteractor
                : Interactor<
                        AddJunketsInDto,
                        AddJunketsOutDto>
    {

        /// <summary>
        /// Built per instance from JunketsInteractorProfile alone, so any mapping used here must be
        /// declared in that profile.
        /// </summary>
        private readonly IMapper Mapper;

        /// <summary>
        /// Resolved through the base class on each access rather than stored; the repository passed
        /// to the constructor is handed to the base so it can be found here.
        /// </summary>
        private IJunketsRepository _junketsRepository => GetRepository<IJunketsRepository>();

        public AddJunketsInteractor(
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

        protected override void OnExecute(AddJunketsInDto request, IRequestResultBuilder<AddJunketsOutDto> response)
        {
            // The transaction opens before the mapping, so each branch below has to either commit
            // or roll back.
            BeginTransaction();

            var junket = Mapper.Map<Domain.Entities.Junkets>(request);
            var result = _junketsRepository.Add(junket);

            if (result.Success)
            {
                CommitTransaction();

                // The Id is read from the same entity instance passed to Add, so it holds the new
                // key only if the repository writes it back onto that object.
                response.AddValue(new AddJunketsOutDto { Id = junket.Id });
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
