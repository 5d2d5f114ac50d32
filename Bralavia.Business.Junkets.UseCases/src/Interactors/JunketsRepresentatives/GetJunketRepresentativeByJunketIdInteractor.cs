/*
 * Finds representatives by junket id. The request is mapped to
 * GetJunketRepresentativeByJunketIdFilter and the repository query runs inside a transaction. The
 * returned entities are mapped to output DTOs. An empty match is still a success with no value
 * added, and a failed query reports RecordNotFound. The transaction is committed on both paths.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class GetJunketRepresentativeByJunketIdInteractor : Interactor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public GetJunketRepresentativeByJunketIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(GetJunketRepresentativeByJunketIdInDto request, IRequestResultBuilder<GetJunketRepresentativeByJunketIdOutDto> response)
        {
            BeginTransaction();

            var queryResult = _junketsRepresentativesRepository.GetJunketRepresentativeByJunketId(Mapper.Map<GetJunketRepresentativeByJunketIdFilter>(request));

            if (queryResult.Success)
            {
                // When nothing matches, the response is a success with no value, so a missing
                // match is not treated as an error here.
                if (queryResult.Values.Any())
                {
                    // All rows are mapped together as one IEnumerable and added as a single value,
                    // whatever the row count.
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketRepresentativeByJunketIdOutDto>>(queryResult.Values));
                }
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }

            // The commit runs after both branches, so this read never rolls back.
            CommitTransaction();
        }
    }
}
