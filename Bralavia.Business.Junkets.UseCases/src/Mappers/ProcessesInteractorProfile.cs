/*
 * Declares an AutoMapper profile that registers no maps; ProcessJunketToAccountInteractor builds
 * its mapper from this profile alone.
 */
namespace Bralavia.Business.Junkets.UseCases.Mappers
{
    using AutoMapper;
    using Bralavia.Business.Junkets.Domain.Entities;
    using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
    using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
    using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;

    public class ProcessesInteractorProfile : Profile
    {
        public ProcessesInteractorProfile()
        {
        }
    }
}
