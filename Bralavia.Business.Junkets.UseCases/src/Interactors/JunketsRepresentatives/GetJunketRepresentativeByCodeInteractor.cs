/*
 * Looks up representatives by code. The request is mapped to GetJunketRepresentativeByCodeFilter
 * and the repository query runs inside a transaction. The matching entities are mapped to output
 * DTOs. A query that finds nothing still reports success, with no value added. A failed query
 * reports RecordNotFound, and the transaction is committed either way.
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
    public class GetJunketRepresentativeByCodeInteractor : Interactor<GetJunketRepresentativeByCodeInDto, GetJunketRepresentativeByCodeOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public GetJunketRepresentativeByCodeInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(GetJunketRepresentativeByCodeInDto request, IRequestResultBuilder<GetJunketRepresentativeByCodeOutDto> response)
        {
            BeginTransaction();

            var queryResult = _junketsRepresentativesRepository.GetJunketRepresentativeByCode(Mapper.Map<GetJunketRepresentativeByCodeFilter>(request));

            if (queryResult.Success)
            {
                if (queryResult.Values.Any())
                {
                    // Every returned row is mapped, not just the first. For example, two matching
                    // rows give two DTOs in the single IEnumerable passed to AddValue.
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketRepresentativeByCodeOutDto>>(queryResult.Values));
                }
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }

            // The commit follows both the success branch and the error branch.
            CommitTransaction();
        }
    }
}
