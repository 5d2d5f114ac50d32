/*
 * Registers AutoMapper maps for junkets. In DTOs become the junket entity or query filters, and
 * the entity becomes Out DTOs. Further maps copy commission, representative and flyer Out DTOs
 * into the parts of the junket-data Out DTO. Others split the junket-data In DTOs into the plain
 * junket and commission In DTOs for add and update. All members match by name.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Bralavia.Business.Junkets.Domain.Entities;
    using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
    using JunketsDomain = Bralavia.Business.Junkets.Domain.Entities.Junkets;
    using Junkets = Bralavia.Business.Junkets.Interfaces.Dtos.Junkets;
    using JunketsCommissions = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions;
    using JunketsRepresentatives = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives;
    using JunketsFlyers = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers;

    internal class JunketsInteractorProfile : Profile
    {
        public JunketsInteractorProfile()
        {
            CreateMap<JunketsDomain, Junkets.Out.GetJunketByIdOutDto>();
            CreateMap<Junkets.In.GetJunketByIdInDto, JunketsDomain>();
            CreateMap<JunketsDomain, Junkets.Out.UpdateJunketsOutDto>();
            CreateMap<Junkets.In.UpdateJunketsInDto, JunketsDomain>();

            CreateMap<Junkets.In.AddJunketsInDto, JunketsDomain>();
            CreateMap<Junkets.In.RemoveJunketsInDto, JunketsDomain>();
            CreateMap<Junkets.In.ExistsJunketInDto, ExistJunketFilter>();
            CreateMap<Junkets.In.GetAllJunketsInDto, GetAllJunketsFilter>();
            CreateMap<JunketsDomain, Junkets.Out.GetAllJunketsOutDto>();
            // The active-account check maps onto IsAccountEnrolledInJunketFilter. With no custom
            // rules, fields reach the filter only under identical names.
            CreateMap<Junkets.In.IsAccountCreatedInJunketActiveInDto, IsAccountEnrolledInJunketFilter>();
            CreateMap<Junkets.Out.GetJunketByIdOutDto, Junkets.Out.GetJunketDataOutDto>();

            CreateMap<JunketsCommissions.Out.GetJunketsCommissionsByJunketIdOutDto, Junkets.Out.GetJunketDataCommissionOutDto>();
            CreateMap<JunketsRepresentatives.Out.GetJunketRepresentativeByJunketIdOutDto, Junkets.Out.GetJunketDataRepresentativeOutDto>();
            CreateMap<JunketsFlyers.Out.GetFlyersByJunketIdOutDto, Junkets.Out.GetJunketDataFlyersOutDto>();

            // Add and update each have a pair of maps, one for the junket and one for its
            // commission data, and the two are mapped separately. A new field reaches its target
            // only if it is named the same on both sides of its own map.
            CreateMap<Junkets.In.AddJunketDataInDto, Junkets.In.AddJunketsInDto>();
            CreateMap<Junkets.In.AddJunketDataCommissionInDto, JunketsCommissions.In.AddJunketsCommissionsInDto>();

            CreateMap<Junkets.In.UpdateJunketsDataInDto, Junkets.In.UpdateJunketsInDto>();
            CreateMap<Junkets.In.UpdateJunketDataCommissionInDto, JunketsCommissions.In.UpdateJunketsCommissionsInDto>();
        }
    }
}
