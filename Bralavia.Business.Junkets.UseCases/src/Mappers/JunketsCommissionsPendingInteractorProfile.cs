/*
 * Registers AutoMapper maps for pending commissions. The Get, Update, Add and Remove In DTOs
 * become the domain entity, and the entity becomes the Get, Update and block Out DTOs. No member
 * has a custom rule, so values move only between properties with matching names.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Bralavia.Business.Junkets.Domain.Entities;
    using JunketsComissionsPending = Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending;

    internal class JunketsCommissionsPendingInteractorProfile : Profile
    {
        public JunketsCommissionsPendingInteractorProfile()
        {
            CreateMap<JunketsCommissionsPending, JunketsComissionsPending.Out.GetJunketsCommissionsPendingOutDto>();
            CreateMap<JunketsComissionsPending.In.GetJunketsCommissionsPendingInDto, JunketsCommissionsPending>();
            CreateMap<JunketsCommissionsPending, JunketsComissionsPending.Out.UpdateJunketsCommissionsPendingOutDto>();
            CreateMap<JunketsComissionsPending.In.UpdateJunketsCommissionsPendingInDto, JunketsCommissionsPending>();
            CreateMap<JunketsComissionsPending.In.AddJunketsCommissionsPendingInDto, JunketsCommissionsPending>();
            CreateMap<JunketsComissionsPending.In.RemoveJunketsCommissionsPendingInDto, JunketsCommissionsPending>();
            // The block Out DTO is filled from the same entity as the other Out DTOs.
            CreateMap<JunketsCommissionsPending, JunketsComissionsPending.Out.GetBlockJunketsCommissionsPendingOutDto>();
        }
    }
}
