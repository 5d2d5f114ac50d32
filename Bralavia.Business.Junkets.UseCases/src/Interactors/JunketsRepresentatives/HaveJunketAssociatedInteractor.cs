/*
 * Answers whether a representative has a junket associated. The request is mapped to
 * HaveJunketAssociatedFilter and the repository query runs inside a transaction. The first
 * returned value is placed in HaveJunket. A failed query reports RecordNotFound with no value, and
 * the transaction is committed on both paths.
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
    public class HaveJunketAssociatedInteractor : Interactor<HaveJunketAssociatedInDto, HaveJunketAssociatedOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public HaveJunketAssociatedInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(HaveJunketAssociatedInDto request, IRequestResultBuilder<HaveJunketAssociatedOutDto> response)
        {
            BeginTransaction();

            var queryResult = _junketsRepresentativesRepository.HaveJunketAssociated(Mapper.Map<HaveJunketAssociatedFilter>(request));

            if (queryResult.Success)
            {
                // FirstOrDefault reads only the first value. An empty result gives the element
                // type's default instead of an error, and any values after the first are ignored.
                response.AddValue(new HaveJunketAssociatedOutDto()
                {
                    HaveJunket = queryResult.Values.FirstOrDefault()
                });
                response.SetSuccess();
            }
            else
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());

            // The commit runs after both branches; this method never rolls back.
            CommitTransaction();
        }
    }
}
