/*
 * Lists the flag links of one flyer. The repository is queried by FlyerId inside a transaction,
 * and the rows are mapped to output DTOs. There are three outcomes: rows found gives values plus
 * plain success; no rows gives success with the Warning code and no values; a failed query gives
 * the Error code. The transaction is committed in every case.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.UseCases.Mappers;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags
{
    public class GetFlagsByFlyerIdInteractor : Interactor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();
        public GetFlagsByFlyerIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
            :base(unitOfWorkFactory, entityRepository)
        {
            // Uses the flyer flags profile, not the flyer profile the JunketsFlyers interactors
            // load.
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersFlagsInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(GetJunketsFlyersFlagsByFlyerIdInDto request, IRequestResultBuilder<GetJunketsFlyersFlagsByFlyerIdOutDto> response)
        {
            BeginTransaction();
            // Only request.FlyerId is passed on; the request is not mapped to an entity here.
            var getFlagsByFlyerIdQueryResult = _junketsFlyersFlagsRepository.GetFlagsByFlyerId(request.FlyerId);
            if (getFlagsByFlyerIdQueryResult.Success)
            {
                if(getFlagsByFlyerIdQueryResult.Values.Any())
                {
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketsFlyersFlagsByFlyerIdOutDto>>(getFlagsByFlyerIdQueryResult.Values));
                    response.SetSuccess();
                }
                else
                {
                    // An empty result is still a success, but with the Warning code so callers can
                    // tell "none found" apart from a list.
                    response.SetSuccess((int)StatusCodeResult.Warning, StatusCodeResult.Warning.ToString());
                }
            }
            else
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }
            // Runs after every branch, including the error branch.
            CommitTransaction();
        }
    }
}
