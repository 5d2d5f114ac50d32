/*
 * Registers AutoMapper maps between flyer-flag DTOs and the flyer-flag entity, matching members by
 * name. Besides the usual In-to-entity and entity-to-Out maps, the by-flyer-id Out DTO is mapped
 * both to and from the entity, and onward into the flyers-and-flags Out DTO.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Bralavia.Business.Junkets.Domain.Entities;
    using JunketsFlyersFlagsDomain = Bralavia.Business.Junkets.Domain.Entities.JunketsFlyersFlags;
    using JunketsFlyersFlags = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags;

    internal class JunketsFlyersFlagsInteractorProfile : Profile
    {
        public JunketsFlyersFlagsInteractorProfile()
        {
            CreateMap<JunketsFlyersFlagsDomain, JunketsFlyersFlags.Out.GetJunketsFlyersFlagsOutDto>();
            CreateMap<JunketsFlyersFlags.In.GetJunketsFlyersFlagsInDto, JunketsFlyersFlagsDomain>();
            CreateMap<JunketsFlyersFlagsDomain, JunketsFlyersFlags.Out.UpdateJunketsFlyersFlagsOutDto>();
            CreateMap<JunketsFlyersFlags.In.UpdateJunketsFlyersFlagsInDto, JunketsFlyersFlagsDomain>();
            CreateMap<JunketsFlyersFlags.In.AddJunketsFlyersFlagsInDto, JunketsFlyersFlagsDomain>();
            CreateMap<JunketsFlyersFlags.In.RemoveJunketsFlyersFlagsInDto, JunketsFlyersFlagsDomain>();


            // Both directions are declared because each CreateMap is one-way. Dropping either line
            // makes mapping in that direction throw a missing-map error at runtime.
            CreateMap<JunketsFlyersFlags.Out.GetJunketsFlyersFlagsByFlyerIdOutDto, JunketsFlyersFlagsDomain>();
            CreateMap<JunketsFlyersFlagsDomain, JunketsFlyersFlags.Out.GetJunketsFlyersFlagsByFlyerIdOutDto>();
            CreateMap<JunketsFlyersFlags.Out.GetJunketsFlyersFlagsByFlyerIdOutDto, JunketsFlyersFlags.Out.GetJunketFlyersAndFlagsByIdOutDto>();

            //Remove flags linked at flyer
            CreateMap<JunketsFlyersFlags.In.RemoveFlagsLinkedFlyerInDto, JunketsFlyersFlagsDomain>();
        }
    }
}
