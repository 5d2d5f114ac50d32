/*
 * Reports whether a representative is enabled. The request is mapped to IsEnabledFilter, the
 * repository's IsEnabled runs inside a transaction, and the first returned value is placed in
 * IsEnabled. A failed query gives RecordNotFound without a value. The transaction is committed on
 * both paths.
 */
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
    public class IsEnabledInteractor : Interactor<IsEnabledInDto, IsEnabledOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public IsEnabledInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(IsEnabledInDto request, IRequestResultBuilder<IsEnabledOutDto> response)
        {
            BeginTransaction();
            var queryResult = _junketsRepresentativesRepository.IsEnabled(Mapper.Map<IsEnabledFilter>(request));

            if (queryResult.Success)
            {
                // FirstOrDefault means an empty result yields the element type's default rather
                // than an error. Only the first of several values is used.
                response.AddValue(new IsEnabledOutDto()
                {
                    IsEnabled = queryResult.Values.FirstOrDefault()
                });
                response.SetSuccess();
            }
            else
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());

            // The commit follows success and failure alike, with no rollback path.
            CommitTransaction();
        }
    }
}
