/*
 * Exposes pending commission operations as interactor properties. Add, get and update each pair an
 * input DTO with an output DTO, and remove takes only an input. The add, get and update inputs
 * share Id, AccountId and a nullable Datetime, while remove needs only the Id.
 */
using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public interface IJunketsCommissionsPendingController
{
    [PublicAPI] IInteractor<AddJunketsCommissionsPendingInDto, AddJunketsCommissionsPendingOutDto>
        AddJunketsCommissionsPending
    {
        get;
    }

    [PublicAPI] IInteractor<GetJunketsCommissionsPendingInDto, GetJunketsCommissionsPendingOutDto> GetJunketsCommissionsPending
    {
        get;
    }

    [PublicAPI] IInteractor<UpdateJunketsCommissionsPendingInDto, UpdateJunketsCommissionsPendingOutDto
    > UpdateJunketsCommissionsPending
    {
        get;
    }

    [PublicAPI] IInteractorAction<RemoveJunketsCommissionsPendingInDto> RemoveJunketsCommissionsPending { get; }
    /// <summary>
    /// Declares only an output type, so the block is fetched without any input DTO.
    /// </summary>
    [PublicAPI] IInteractor<GetBlockJunketsCommissionsPendingOutDto> GetBlockJunketsCommissionsPending { get; }
}
