/*
 * Registers AutoMapper maps that carry junket commission data between the interface DTOs, the
 * commission domain entity and the query filters. Each In DTO maps onto the entity or onto a
 * filter, and the entity maps back onto the matching Out DTO, with members matched by name. Each
 * CreateMap works in one direction only, so each direction needs its own line.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Bralavia.Business.Junkets.Domain.Entities;
    using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
    using JunketsCommissionsDomain = Bralavia.Business.Junkets.Domain.Entities.JunketsCommissions;
    using JunketsCommissions = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions;

    internal class JunketsCommissionsInteractorProfile : Profile
    {
        public JunketsCommissionsInteractorProfile()
        {
            CreateMap<JunketsCommissionsDomain, JunketsCommissions.Out.GetJunketsCommissionsOutDto>();
            CreateMap<JunketsCommissions.In.GetJunketsCommissionsInDto, JunketsCommissionsDomain>();
            CreateMap<JunketsCommissionsDomain, JunketsCommissions.Out.UpdateJunketsCommissionsOutDto>();
            CreateMap<JunketsCommissions.In.UpdateJunketsCommissionsInDto, JunketsCommissionsDomain>();
            CreateMap<JunketsCommissions.In.AddJunketsCommissionsInDto, JunketsCommissionsDomain>();
            CreateMap<JunketsCommissions.In.RemoveJunketsCommissionsInDto, JunketsCommissionsDomain>();
            CreateMap<JunketsCommissions.In.GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdFilter>();
            CreateMap<JunketsCommissionsDomain, JunketsCommissions.Out.GetJunketsCommissionsByJunketIdOutDto>();
            CreateMap<JunketsCommissions.In.GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdFilter>();
            // CommissionAmount is ignored, so this map leaves it at its default value, and
            // configuration validation does not look for a source member to fill it.
            CreateMap<JunketsCommissionsDomain, JunketsCommissions.Out.GetCommissionsByFlyerIdOutDto>()
                .ForMember(x => x.CommissionAmount, opt => opt.Ignore());
        }
    }
}
