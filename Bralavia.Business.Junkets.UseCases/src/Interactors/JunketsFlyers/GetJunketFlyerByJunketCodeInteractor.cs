/*
 * Looks up the flyer for a junket code. The request is mapped into a
 * GetJunketFlyerByJunketCodeFilter, and the first row the repository gives back is returned as an
 * out DTO. The repository returns extended JunketsFlyersExt rows; only the first is used and any
 * further rows are dropped. The result's status is forced to Pending whatever the mapping
 * produced.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class GetJunketFlyerByJunketCodeInteractor : Interactor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();
        public GetJunketFlyerByJunketCodeInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository junketsFlyersRepository)
            : base(unitOfWorkFactory, junketsFlyersRepository)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new JunketsFlyersInteractorProfile());
            }).CreateMapper();
        }
        protected override void OnExecute(GetJunketFlyerByJunketCodeInDto request, IRequestResultBuilder<GetJunketFlyerByJunketCodeOutDto> response)
        {
            BeginTransaction();

            RepositoryResult<JunketsFlyersExt> repositoryFlyerResult =
                _junketsFlyersRepository.GetJunketFlyerByJunketCode(Mapper.Map<GetJunketFlyerByJunketCodeFilter>(request));

            if (repositoryFlyerResult.Success)
            {
                if (repositoryFlyerResult.Values.Any())
                {
                    // When several rows match, their order as returned by the repository decides
                    // which one is used.
                    var junketFlyer =
                        Mapper.Map<GetJunketFlyerByJunketCodeOutDto>(repositoryFlyerResult.Values.FirstOrDefault())
                    ;

                    // Status is set after mapping, so it is Pending whatever the mapped row
                    // carried; callers that refine the status start from this value.
                    junketFlyer.Status = FlyerStatus.Pending;
                    response.AddValue(junketFlyer);
                    response.SetSuccess();
                }
                else
                {
                    // No matching flyer is reported as success with NotFound, which lets a caller
                    // branch on an empty Values instead of treating it as a failure.
                    response.SetSuccess((long)StatusCodeResult.NotFound, StatusCodeResult.NotFound.ToString());
                }
            }
            else
            {
                // A repository failure becomes the generic Error status and no value is added.
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            CommitTransaction();
        }
    }
}
