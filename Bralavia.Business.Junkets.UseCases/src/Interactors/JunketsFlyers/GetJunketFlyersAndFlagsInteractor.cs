/*
 * Returns a single flyer together with its flags by calling two child interactors in order. The
 * first fetches the flyer by id and the second fetches the flags linked to that flyer id. Each
 * result goes through its own mapper, built from the flyers profile and the flags profile
 * respectively, and the two are combined into one out DTO. A failure in either call stops the
 * method with an error that names the failing step. Both calls run before the method checks
 * whether a flyer was found.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class GetJunketFlyersAndFlagsInteractor : Interactor<GetJunketFlyersAndFlagsInDto, GetJunketFlyersAndFlagsOutDto>
    {
        /// <summary>
        /// Two mappers are kept because the flyer and its flags are mapped by different profiles.
        /// </summary>
        private readonly IMapper Mapper;
        private readonly IMapper FlagsMapper;
        private IInteractor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto> _getFlyersByIdInteractor 
            => GetInteractor<IInteractor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto>>();
        private IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto,GetJunketsFlyersFlagsByFlyerIdOutDto> _getFlagsByFlyerIdInteractor 
            => GetInteractor<IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto>>();

        public GetJunketFlyersAndFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IInteractor<GetJunketsFlyersByIdInDto,
                GetJunketsFlyersByIdOutDto> getFlyersByIdInteractor,
            IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto,
                GetJunketsFlyersFlagsByFlyerIdOutDto> getFlagsByFlyerIdInteractor )
            : base(unitOfWorkFactory, getFlyersByIdInteractor,getFlagsByFlyerIdInteractor)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new JunketsFlyersInteractorProfile());
            }).CreateMapper();

            FlagsMapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new JunketsFlyersFlagsInteractorProfile());
            }).CreateMapper();

        }
        protected override void OnExecute(GetJunketFlyersAndFlagsInDto request, IRequestResultBuilder<GetJunketFlyersAndFlagsOutDto> response)
        {
            BeginTransaction();

            // The flyer is fetched first, and the flags call runs only when this one succeeded.
            var flyerGetResponse = _getFlyersByIdInteractor.Execute(Context, new GetJunketsFlyersByIdInDto() { Id = request.FlyerId });

            if (!flyerGetResponse.Success)
            {
                // The step name is appended to the generic error text so the caller can tell which
                // child call failed.
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetFlyersByIdInteractor ");
                return;
            }

            // Flags are looked up by the request's FlyerId, the same id used for the flyer itself.
            var flagGetResponse = _getFlagsByFlyerIdInteractor.Execute(Context, new GetJunketsFlyersFlagsByFlyerIdInDto { FlyerId = request.FlyerId });

            if (!flagGetResponse.Success)
            {
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetFlagsByFlyerIdInteractor ");
                return;
            }

            // This default instance is replaced by the mapped flyer below and is never added on
            // the NotFound path.
            GetJunketFlyersAndFlagsOutDto flyerResult = new GetJunketFlyersAndFlagsOutDto();
            
            // A flyer without flags still comes back, with an empty flag list.
            if (flyerGetResponse.Values.Any())
            {
                // Only the first flyer returned for the id is used.
                flyerResult = Mapper.Map<GetJunketFlyersAndFlagsOutDto>(flyerGetResponse.Values.First());
                // The flag list is attached after the flyer is mapped, so it replaces anything the
                // flyer mapping put in JunketsFlyersFlags.
                flyerResult.JunketsFlyersFlags = FlagsMapper.Map<IEnumerable<GetJunketFlyersAndFlagsByIdOutDto>>(flagGetResponse.Values);
                response.AddValue(flyerResult);
                response.SetSuccess();
                CommitTransaction();
                return;
            }
            // With no flyer, whatever flags are still linked to its id, the caller gets success
            // with NotFound.
            response.SetSuccess((long)StatusCodeResult.NotFound, StatusCodeResult.NotFound.ToString());

            CommitTransaction();
        }
    }
}
