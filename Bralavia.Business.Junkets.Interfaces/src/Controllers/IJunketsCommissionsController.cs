/*
 * Exposes junket commission operations as interactor properties, each pairing an input DTO type
 * with an output DTO type. Add and Update accept sequences of input DTOs but declare a single
 * output DTO. Remove is an action interactor, so it declares no output type. The last two
 * properties look commissions up by junket id and by flyer id.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

public interface IJunketsCommissionsController
{
    [PublicAPI] IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto> AddJunketsCommissions { get; }
    [PublicAPI] IInteractor<GetJunketsCommissionsInDto, GetJunketsCommissionsOutDto> GetJunketsCommissions { get; }
    [PublicAPI] IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto> UpdateJunketsCommissions { get; }
    [PublicAPI] IInteractorAction<RemoveJunketsCommissionsInDto> RemoveJunketsCommissions { get; }
    
    [PublicAPI] IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto> GetJunketsCommissionsByJunketId { get; }
    [PublicAPI] IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto> GetCommissionsByFlyerId { get; }

}
