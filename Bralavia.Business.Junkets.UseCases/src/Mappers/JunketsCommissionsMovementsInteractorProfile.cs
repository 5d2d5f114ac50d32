/*
 * Registers AutoMapper maps for commission movements. In DTOs become the movements entity or the
 * filters used by queries, and the entity becomes the Out DTOs. Members are matched by name, and
 * every map runs in one direction only.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Domain.Entities.Filters.JunketsComissions;
    using Domain.Entities.Filters.JunketsComissionsMovements;
    using Bralavia.Business.Junkets.Domain.Entities;
    using JunketsComissionsMovements = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements;

    internal class JunketsCommissionsMovementsInteractorProfile : Profile
    {
        public JunketsCommissionsMovementsInteractorProfile()
        {
            CreateMap<JunketsCommissionsMovements, JunketsComissionsMovements.Out.GetJunketsCommissionsMovementsOutDto>();
            CreateMap<JunketsComissionsMovements.In.GetJunketsCommissionsMovementsInDto, JunketsCommissionsMovements>();
            CreateMap<JunketsCommissionsMovements, JunketsComissionsMovements.Out.UpdateJunketsCommissionsMovementsOutDto>();
            CreateMap<JunketsComissionsMovements.In.UpdateJunketsCommissionsMovementsInDto, JunketsCommissionsMovements>();
            CreateMap<JunketsComissionsMovements.In.AddJunketsCommissionsMovementsInDto, JunketsCommissionsMovements>();
            CreateMap<JunketsComissionsMovements.In.RemoveJunketsCommissionsMovementsInDto, JunketsCommissionsMovements>();
            CreateMap<JunketsComissionsMovements.In.GetJunketComissionsMovementsByOperationIdInDto, GetJunketComissionsMovementsByOperationIdFilter>();
            CreateMap<JunketsCommissionsMovements, JunketsComissionsMovements.Out.GetJunketComissionsMovementsByOperationIdOutDto>();
            // The two check DTOs map onto filter types instead of the movements entity. A field
            // added to either DTO reaches the filter only if the filter has a member with the same
            // name.
            CreateMap<JunketsComissionsMovements.In.HasVisitsTodayInDto, HasVisitsTodayFilter>();
            CreateMap<JunketsComissionsMovements.In.HasEnrolledMovementInDto, HasEnrolledMovementFilter>();
            // Builds the commissions part of a movement's add input from a commission entity.
            // CommissionAmount is ignored, so it keeps its default value after mapping.
            CreateMap<JunketsCommissions, JunketsComissionsMovements.In.AddJunketsComissionsMovementsDataComissionsInDto>()
                .ForMember(x => x.CommissionAmount, opt => opt.Ignore());
        }
    }
}
