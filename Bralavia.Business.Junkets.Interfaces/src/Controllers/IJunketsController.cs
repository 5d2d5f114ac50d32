/*
 * Exposes junket operations as interactor properties. They cover create, read by id, update,
 * existence and account checks, report-type and selection queries, and add, read and update for
 * the junket's data record. Every property pairs an input DTO type with an output DTO type except
 * GetAll.
 */
using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public interface IJunketsController
{
    [PublicAPI] IInteractor<AddJunketsInDto, AddJunketsOutDto> AddJunkets { get; }
    [PublicAPI] IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto> GetJunketById { get; }
    [PublicAPI] IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto> UpdateJunkets { get; }
    [PublicAPI] IInteractor<GetAllJunketsInDto, GetAllJunketsOutDto> GetAllJunkets { get; }
    [PublicAPI] IInteractor<ExistsJunketInDto, ExistsJunketOutDto> ExistJunket { get; }
    [PublicAPI] IInteractor<GetQueryJunketByReportTypeInDto, GetQueryJunketByReportTypeOutDto> GetQueryJunketByReportType { get; }
    [PublicAPI] IInteractor<GetQueryJunketSelInDto, GetQueryJunketSelOutDto> GetQueryJunketSel { get; }
    /// <summary>
    /// Declares only an output type and reuses GetAllJunketsOutDto, so it yields the same shape as
    /// GetAllJunkets without taking an input DTO.
    /// </summary>
    [PublicAPI] IInteractor<GetAllJunketsOutDto> GetAll { get; }
    [PublicAPI] IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto> IsAccountCreatedInJunketActive { get; }

    #region JunketData

    [PublicAPI] IInteractor<GetJunketDataInDto, GetJunketDataOutDto> GetJunketData { get; }

    [PublicAPI] IInteractor<AddJunketDataInDto, AddJunketDataOutDto> AddJunketData { get; }

    [PublicAPI] IInteractor<UpdateJunketsDataInDto, UpdateJunketsDataOutDto> UpdateJunketData { get; }

    #endregion JunketData
}
