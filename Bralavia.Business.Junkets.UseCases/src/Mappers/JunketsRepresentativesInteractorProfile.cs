/*
 * Declares the AutoMapper maps used by the junket representatives interactors: entities to output
 * DTOs, input DTOs to entities, and input DTOs to repository filter types. Every map except one
 * relies on AutoMapper matching members by name. The exception is the existence filter, whose Code
 * is converted rather than copied.
 */
using AutoMapper;

namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using Bralavia.Business.Junkets.Domain.Entities;
    using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives;
    using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
    using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
    using Bralavia.Business.Junkets.UseCases.Interactors.Helpers;

    internal class JunketsRepresentativesInteractorProfile : Profile
    {
        public JunketsRepresentativesInteractorProfile()
        {
            CreateMap<JunketsRepresentatives, GetJunketRepresentativeByCodeOutDto>();
            CreateMap<GetJunketRepresentativeByCodeInDto, JunketsRepresentatives>();
            CreateMap<JunketsRepresentatives, UpdateJunketsRepresentativesOutDto>();
            CreateMap<UpdateJunketsRepresentativesInDto, JunketsRepresentatives>();
            CreateMap<AddJunketsRepresentativesInDto, JunketsRepresentatives>();
            CreateMap<RemoveJunketsRepresentativesInDto, JunketsRepresentatives>();
            // Lets the data-level add request be mapped onto the plain add DTO, matched member by
            // member.
            CreateMap<AddJunketRepresentativesDataInDto, AddJunketsRepresentativesInDto>();
            CreateMap<IsEnabledInDto, IsEnabledFilter>();
            CreateMap<HaveJunketAssociatedInDto, HaveJunketAssociatedFilter>();
            CreateMap<GetJunketRepresentativeByCodeInDto, GetJunketRepresentativeByCodeFilter>();
            CreateMap<GetAllJunketsRepresentativesInDto, GetAllJunketsRepresentativesFilter>();
            CreateMap<JunketsRepresentatives, GetAllJunketsRepresentativesOutDto>();
            CreateMap<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdFilter>();
            CreateMap<JunketsRepresentatives, GetJunketRepresentativeByJunketIdOutDto>();
            // Code goes through the Convert<long> helper from Interactors.Helpers instead of being
            // copied by name, so the filter receives the request's Code as a long value.
            CreateMap<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesFilter>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code.Convert<long>()));
        }
    }
}
