/*
 * Exposes flyer flag operations as interactor properties. Add takes a sequence of flag DTOs and
 * returns one output DTO, whereas update works on a single flag DTO. There are two remove actions,
 * both input-only: one takes its own remove DTO, and the other takes the DTO for flags linked to a
 * flyer.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public interface IJunketsFlyersFlagsController
{
    [PublicAPI] IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> AddFlagsInteractor { get; }
    [PublicAPI] IInteractor<GetJunketsFlyersFlagsInDto, GetJunketsFlyersFlagsOutDto> GetJunketsFlyersFlags { get; }
    [PublicAPI] IInteractor<UpdateJunketsFlyersFlagsInDto, UpdateJunketsFlyersFlagsOutDto> UpdateFlagsInteractor { get; }
    [PublicAPI] IInteractorAction<RemoveJunketsFlyersFlagsInDto> RemoveJunketsFlyersFlags { get; }
    /// <summary>
    /// Each value is one flag; a flyer with many flags gives many values.
    /// </summary>
    [PublicAPI] IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto> GetFlagsByFlyerId { get; }
    [PublicAPI] IInteractorAction<RemoveFlagsLinkedFlyerInDto> RemoveFlagsLinkedFlyer { get; }
   
}
