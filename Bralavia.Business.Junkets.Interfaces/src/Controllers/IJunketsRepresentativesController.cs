/*
 * Exposes junket representative operations as interactor properties. They cover add, update,
 * remove, existence and enabled checks, lookups by code and by junket id, queries and a data add.
 * Most properties pair one input DTO with one output DTO, and remove is an action with input only.
 * The two get-all properties differ in result shape.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

public interface IJunketsRepresentativesController
{
    [PublicAPI] IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto> AddJunketsRepresentatives { get; }
    [PublicAPI] IInteractor<UpdateJunketsRepresentativesInDto, UpdateJunketsRepresentativesOutDto> UpdateJunketsRepresentatives { get; }
    [PublicAPI] IInteractorAction<RemoveJunketsRepresentativesInDto> RemoveJunketsRepresentatives { get; }
    [PublicAPI] IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto> ExistsJunketsRepresentatives { get; }
    [PublicAPI] IInteractor<IsEnabledInDto, IsEnabledOutDto> IsEnabled { get; }
    [PublicAPI] IInteractor<HaveJunketAssociatedInDto, HaveJunketAssociatedOutDto> HaveJunketAssociated { get; }
    [PublicAPI] IInteractor<GetJunketRepresentativeByCodeInDto, GetJunketRepresentativeByCodeOutDto> GetJunketRepresentativeByCode { get; }
    /// <summary>
    /// Declares a sequence of GetAllJunketsRepresentativesOutDto as its output, whereas GetAll
    /// below declares a single GetAllJunketsRepresentativesOutDto and takes no input DTO.
    /// </summary>
    [PublicAPI] IInteractor<GetAllJunketsRepresentativesInDto, IEnumerable<GetAllJunketsRepresentativesOutDto>> GetAllJunketsRepresentatives { get; }
      [PublicAPI] IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto> GetJunketRepresentativeByJunketId { get; }
    [PublicAPI] IInteractor<GetQueryRepresentativesInDto, GetQueryRepresentativesOutDto> GetQueryRepresentatives { get; }
    [PublicAPI] IInteractor<GetAllJunketsRepresentativesOutDto> GetAll { get; }
    [PublicAPI] IInteractor<AddJunketRepresentativesDataInDto, AddJunketRepresentativesDataOutDto> AddJunketRepresentativesData { get; }
}
