/*
 * Registers AutoMapper maps for junket flyers. In DTOs become the flyer entity, the extended flyer
 * entity or query filters, and those become Out DTOs. Several maps go straight from one DTO to
 * another: the by-id Out DTO into the flyers-and-flags Out DTO, a flag update into a flag add, the
 * by-code Out DTO into flyer data, and the flyer-data In DTO into the input for the valid-flag
 * check. Members without a custom rule match by name.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Domain.Entities.Filters.JunketsFlyers;
    using Enums;
    using Bralavia.Business.Junkets.Domain.Entities;
    using JunketsFlyersDomain = Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers;
    using JunketsFlyers = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers;
    using JunketsFlyersFlags = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags;

    internal class JunketsFlyersInteractorProfile : Profile
    {
        public JunketsFlyersInteractorProfile()
        {
            CreateMap<JunketsFlyersDomain, JunketsFlyers.Out.GetJunketsFlyersByIdOutDto>();
            CreateMap<JunketsFlyers.In.GetJunketsFlyersByIdInDto, JunketsFlyersDomain>();
            CreateMap<JunketsFlyers.In.UpdateJunketsFlyersInDto, JunketsFlyersDomain>();
            CreateMap<JunketsFlyers.In.AddFlyersInDto, JunketsFlyersDomain>();
            CreateMap<JunketsFlyers.In.RemoveJunketsFlyersInDto, JunketsFlyersDomain>();

            CreateMap<JunketsFlyers.In.ExistCodeFlyerInDto, ExistCodeFlyerFilter>();
            // The flyers-by-junket In DTO maps onto SetFlyersToJunketFilter, and members carry
            // across only where names match.
            CreateMap<JunketsFlyers.In.GetFlyersByJunketIdInDto, SetFlyersToJunketFilter>();
            CreateMap<JunketsFlyers.In.GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeFilter>();
            CreateMap<JunketsFlyers.In.AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagFilter>();
            CreateMap<JunketsFlyers.In.UpdateFlyerAndFlagsInDto, JunketsFlyersDomain>();

            CreateMap<JunketsFlyersDomain, JunketsFlyers.Out.GetFlyersByJunketIdOutDto>();
            CreateMap<JunketsFlyers.Out.GetJunketsFlyersByIdOutDto, JunketsFlyers.Out.GetJunketFlyersAndFlagsOutDto>();

            //Mapper to get junket flyer by flyer Id
            CreateMap<JunketsFlyers.In.GetJunketsFlyersByIdInDto, JunketsFlyersExt>();
            // Reads the extended flyer entity back into the by-id Out DTO, the same DTO that the
            // plain entity fills at the top.
            CreateMap<JunketsFlyersExt, JunketsFlyers.Out.GetJunketsFlyersByIdOutDto>();

            //Mapper to add a new flyer flag
            CreateMap<JunketsFlyersFlags.In.UpdateJunketsFlyersFlagsInDto, JunketsFlyersFlags.In.AddJunketsFlyersFlagsInDto>();

            // Status is ignored, so the by-code Out DTO leaves it at its default value after
            // mapping.
            CreateMap<JunketsFlyersExt, JunketsFlyers.Out.GetJunketFlyerByJunketCodeOutDto>()
               .ForMember(x => x.Status, opt => opt.Ignore());

            // Id and AllowReuse are renamed into FlyerId and Reusable, so Id 42 gives FlyerId 42.
            // The five ignored members stay at their defaults after mapping.
            CreateMap<JunketsFlyers.Out.GetJunketFlyerByJunketCodeOutDto, JunketsFlyers.Out.GetJunketFlyerDataOutDto>()
                .ForMember(x => x.FlyerId, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.Reusable, opt => opt.MapFrom(src => src.AllowReuse))
                .ForMember(x => x.FlyerCode, opt => opt.Ignore())
                .ForMember(x => x.AccountId, opt => opt.Ignore())
                .ForMember(x => x.OperationId, opt => opt.Ignore())
                .ForMember(x => x.FirstFlyer, opt => opt.Ignore())
                .ForMember(x => x.Amount, opt => opt.Ignore());

            //Mapper. To check if account has a valid Flyer Flag
            CreateMap<JunketsFlyers.In.GetJunketFlyerDataInDto, JunketsFlyers.In.AccountHasValidFlyerFlagInDto>()
               .ForMember(x => x.FlagId, opt => opt.Ignore())
               .ForMember(x => x.AddCurrent, opt => opt.Ignore());
        }
    }
}
