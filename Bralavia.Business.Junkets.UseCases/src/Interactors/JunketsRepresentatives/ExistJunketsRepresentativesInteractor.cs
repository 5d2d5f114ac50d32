/*
 * Answers whether a junket representative exists: the request is mapped to an
 * ExistsJunketsRepresentativesFilter, passed to the repository's ExistsJunketRepresentative, and
 * the boolean comes back as the Exists flag. The read runs in a transaction that is committed on
 * both success and error. On success exactly one value is added, which
 * AddJunketRepresentativesDataInteractor reads with First().
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class ExistJunketsRepresentativesInteractor
                : Interactor<
                        ExistsJunketsRepresentativesInDto,
                        ExistsJunketsRepresentativesOutDto>
    {

        /// <summary>
        /// Built from JunketsRepresentativesInteractorProfile, which must map the request to the
        /// filter entity.
        /// </summary>
        private readonly IMapper Mapper;

        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();

        public ExistJunketsRepresentativesInteractor(
            IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsRepresentativesRepository entityRepository
        )
                : base(unitOfWorkFactory, entityRepository)
        {
            
            Mapper = new MapperConfiguration(
                    cfg => {
                        cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
                    }
                 ).CreateMapper();
        }

        protected override void OnExecute(ExistsJunketsRepresentativesInDto request, IRequestResultBuilder<ExistsJunketsRepresentativesOutDto> response)
        {
            BeginTransaction();

            // Which fields take part in the check depends on the profile's mapping from the
            // request to the filter; the caller shown sets only Code.
            RepositoryResult<bool> result = _junketsRepresentativesRepository.ExistsJunketRepresentative(Mapper.Map<Domain.Entities.Filters.JunketsRepresentatives.ExistsJunketsRepresentativesFilter>(request));

            if (result.Success)
            {
                // FirstOrDefault gives false when the repository returns no values, so an empty
                // result reads as not existing.
                response.AddValue(new ExistsJunketsRepresentativesOutDto() { Exists = result.Values.FirstOrDefault() });
                response.SetSuccess();
            }
            else
            {
                response.SetError(
                    (int)StatusCodeResult.Error,
                    StatusCodeResult.Error.ToString()
                );
            }

            // Committed even after an error; this interactor issues no writes of its own.
            CommitTransaction();
        }
    }
}
