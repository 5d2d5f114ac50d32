/*
 * Exposes commission movement operations as interactor properties, so a caller picks an operation
 * by its property and runs it with that operation's input DTO. The get and update inputs carry
 * every movement field, while the remove input carries only the Id. The remaining properties serve
 * lookups, checks and batch processing, each with its own DTO pair.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

/// <summary>
/// Add takes a sequence of movements and returns no result; the other operations work on a single
/// movement.
/// </summary>
public interface IJunketsCommissionsMovementsController
{
    [PublicAPI] IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>> AddJunketsCommissionsMovements { get; }
    [PublicAPI] IInteractor<GetJunketsCommissionsMovementsInDto, GetJunketsCommissionsMovementsOutDto> GetJunketsCommissionsMovements { get; }
    [PublicAPI] IInteractor<UpdateJunketsCommissionsMovementsInDto, UpdateJunketsCommissionsMovementsOutDto> UpdateJunketsCommissionsMovements { get; }
    [PublicAPI] IInteractorAction<RemoveJunketsCommissionsMovementsInDto> RemoveJunketsCommissionsMovements { get; }
    /// <summary>
    /// The property name HasVisitToday and its DTO prefix HasVisitsToday differ in number, so
    /// callers must use the property name exactly as written.
    /// </summary>
    [PublicAPI] IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto> HasVisitToday { get; }
    [PublicAPI] IInteractor<GetJunketComissionsMovementsByOperationIdInDto, GetJunketComissionsMovementsByOperationIdOutDto> GetJunketComissionsMovementsByOperationId { get; }
    [PublicAPI] IInteractor<HasEnrolledMovementInDto, HasEnrolledMovementOutDto> HasEnrolledMovement { get; }
    [PublicAPI] IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto> AddJunketsComissionsMovementsData { get; }
    [PublicAPI] IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto> ProcessCommissionsCustomerAndEnrolledInteractor { get; }

}
