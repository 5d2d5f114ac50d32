/*
 * Lists the flyers attached to a junket. The request is mapped into a SetFlyersToJunketFilter, the
 * flyers repository is queried with it, and every returned JunketsFlyers row is mapped into an out
 * DTO. The response ends in one of three states: success with the mapped list, success with a
 * NotFound status when nothing matched, or a generic error when the repository call fails.
 */
using AutoMapper;
using System.Collections.Generic;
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
    public class GetFlyersByJunketIdInteractor : Interactor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();
        public GetFlyersByJunketIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new JunketsFlyersInteractorProfile());
            }).CreateMapper();
        }
        protected override void OnExecute(GetFlyersByJunketIdInDto request, IRequestResultBuilder<GetFlyersByJunketIdOutDto> response)
        {
            BeginTransaction();
            SetFlyersToJunketFilter filter = Mapper.Map<SetFlyersToJunketFilter>(request);
            // The entity type is written fully qualified because, inside this namespace, the bare
            // name JunketsFlyers resolves to the enclosing namespace segment.
            RepositoryResult<Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers> repositoryFlyerResult = _junketsFlyersRepository.GetFlyersToJunket(filter);
            if (repositoryFlyerResult.Success)
            {
                if (repositoryFlyerResult.Values.Any())
                {
                    // The whole sequence is mapped in one call and added to the response as a
                    // single batch of values.
                    response.AddValue(Mapper.Map<IEnumerable<GetFlyersByJunketIdOutDto>>(repositoryFlyerResult.Values));
                    response.SetSuccess();
                }

                else
                {
                    // An empty result is still a success, so callers tell "no flyers" apart from a
                    // failed query by the NotFound status.
                    response.SetSuccess((long)StatusCodeResult.NotFound, StatusCodeResult.NotFound.ToString());
                }
            }
            else
            {
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            CommitTransaction();
        }
    }
}
