using JetBrains.Annotations;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

/// <summary>
/// Every operation here works on a single movement; none takes a sequence.
/// </summary>
public interface IJunketsCommissionsMovementsController
{
    [PublicAPI] IInteractor<AddJunketsCommissionsMovementsInDto, AddJunketsCommissionsMovementsOutDto> AddJunketsCommissionsMovements { get; }
    [PublicAPI] IInteractor<GetJunketsCommissionsMovementsInDto, GetJunketsCommissionsMovementsOutDto> GetJunketsCommissionsMovements { get; }
    [PublicAPI] IInteractor<UpdateJunketsCommissionsMovementsInDto, UpdateJunketsCommissionsMovementsOutDto> UpdateJunketsCommissionsMovements { get; }
    /// <summary>
    /// Remove returns no result, so the caller gets no confirmation from this interface.
    /// </summary>
    [PublicAPI] IInteractorAction<RemoveJunketsCommissionsMovementsInDto> RemoveJunketsCommissionsMovements { get; }

}
