/*
 * Returns the representatives that match a filter. The request is mapped to
 * GetAllJunketsRepresentativesFilter and passed to the repository inside a transaction, and the
 * returned entities are mapped to output DTOs. A successful query with no rows still reports
 * success but adds no value, so callers must allow for a response with no value. A failed query
 * reports RecordNotFound, and the transaction is committed on both paths.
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
    public class GetAllJunketsRepresentativesByFilterInteractor : Interactor<GetAllJunketsRepresentativesInDto, IEnumerable<GetAllJunketsRepresentativesOutDto>>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public GetAllJunketsRepresentativesByFilterInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(GetAllJunketsRepresentativesInDto request, IRequestResultBuilder<IEnumerable<GetAllJunketsRepresentativesOutDto>> response)
        {
            BeginTransaction();
            var queryResult = _junketsRepresentativesRepository.GetAllJunketsRepresentatives(Mapper.Map<GetAllJunketsRepresentativesFilter>(request));

            if (queryResult.Success)
            {
                // The Any() guard means an empty result adds nothing. For example, zero rows give
                // success with no value, while three rows give one value holding three DTOs.
                if (queryResult.Values.Any())
                {
                    response.AddValue(Mapper.Map<IEnumerable<GetAllJunketsRepresentativesOutDto>>(queryResult.Values));
                }
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }

            // The commit runs after both the success and the error branch. This method has no
            // rollback path.
            CommitTransaction();
        }
    }
}
