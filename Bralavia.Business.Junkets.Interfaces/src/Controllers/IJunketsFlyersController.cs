/*
 * Exposes flyer operations as interactor properties, taking DTOs from both the flyer and helper
 * DTO namespaces. Update, remove and the flyer-and-flags update are action interactors with input
 * types only. The rest pair input and output DTOs for lookups by id, junket and junket code, for
 * report queries and for account flag checks.
 */
using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public interface IJunketsFlyersController
{
    [PublicAPI] IInteractor<AddFlyersInDto, AddFlyersOutDto> AddFlyers { get; }
    [PublicAPI] IInteractor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto> GetFlyersById { get; }
    [PublicAPI] IInteractorAction<UpdateJunketsFlyersInDto> UpdateFlyers { get; }
    [PublicAPI] IInteractorAction<RemoveJunketsFlyersInDto> RemoveJunketsFlyers { get; }


    /// <summary>
    /// The property name says Junkets while its input DTO is UpdateFlyerAndFlagsInDto, so callers
    /// must bind to the property name as written.
    /// </summary>
    [PublicAPI] IInteractorAction<UpdateFlyerAndFlagsInDto> UpdateJunketsAndFlags { get; }
    [PublicAPI] IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> ExistCodeFlyer { get; }
    /// <summary>
    /// Uses the helper DTOs: the input carries Prefix, Sufix and a short Lenght, and the output
    /// carries the Code string.
    /// </summary>
    [PublicAPI] IInteractor<GenerateUniqueCodeInDto, GenerateUniqueCodeOutDto> GenerateUniqueCode { get; }
    [PublicAPI] IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto> GetFlyersToJunket { get; }
    [PublicAPI] IInteractor<GetJunketFlyersAndFlagsInDto, GetJunketFlyersAndFlagsOutDto> GetJunketFlyersAndFlags { get; }
    [PublicAPI] IInteractor<GetQueryJunketsFlyersReportInDto, GetQueryJunketsFlyersReportOutDto> GetQueryJunketsFlyersReport { get; }
    [PublicAPI] IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> GetJunketFlyerByJunketCode { get; }
    [PublicAPI] IInteractor<GetJunketFlyerDataInDto, GetJunketFlyerDataOutDto> GetJunketFlyerData { get; }
    [PublicAPI] IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto> AccountHasValidFlyerFlag { get; }
}
