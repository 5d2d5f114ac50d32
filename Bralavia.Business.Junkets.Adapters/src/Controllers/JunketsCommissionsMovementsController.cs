/*
 * Exposes the commission-movement use cases through IJunketsCommissionsMovementsController as nine
 * get-only properties, each holding an interactor passed to the constructor. The class runs no
 * logic of its own: callers pick a property and invoke its interactor, so any order between
 * operations is left to the callers and the interactors. Construction fails fast on any missing
 * dependency, so every property is non-null for the object's lifetime.
 */
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsCommissionsMovementsController : IJunketsCommissionsMovementsController
    {
        /// <summary>
        /// Adding movements is a batch action typed only by a sequence of input DTOs, unlike the
        /// update below, which takes a single input and returns an output DTO.
        /// </summary>
        public IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>> AddJunketsCommissionsMovements { get; }
        public IInteractor<GetJunketsCommissionsMovementsInDto, GetJunketsCommissionsMovementsOutDto> GetJunketsCommissionsMovements { get; }
        public IInteractor<UpdateJunketsCommissionsMovementsInDto, UpdateJunketsCommissionsMovementsOutDto> UpdateJunketsCommissionsMovements { get; }
        public IInteractorAction<RemoveJunketsCommissionsMovementsInDto> RemoveJunketsCommissionsMovements { get; }
        /// <summary>
        /// The property name HasVisitToday differs from its HasVisitsToday DTO types, so a search
        /// for one spelling misses the other.
        /// </summary>
        public IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto> HasVisitToday { get; }
        public IInteractor<GetJunketComissionsMovementsByOperationIdInDto, GetJunketComissionsMovementsByOperationIdOutDto> GetJunketComissionsMovementsByOperationId { get; }
        public IInteractor<HasEnrolledMovementInDto, HasEnrolledMovementOutDto> HasEnrolledMovement { get; }
        /// <summary>
        /// AddJunketsComissionsMovementsData takes one input and returns an output DTO, unlike the
        /// batch AddJunketsCommissionsMovements above; its names use the single-m spelling
        /// Comissions, and references to it must match that spelling.
        /// </summary>
        public IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto> AddJunketsComissionsMovementsData { get; }
        /// <summary>
        /// Unlike the other properties, this name keeps the Interactor suffix, so callers write
        /// ProcessCommissionsCustomerAndEnrolledInteractor when they invoke it.
        /// </summary>
        public IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto> ProcessCommissionsCustomerAndEnrolledInteractor { get; }

        public JunketsCommissionsMovementsController(
            IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>> addJunketsCommissionsMovementsInteractor,
            IInteractor<GetJunketsCommissionsMovementsInDto, GetJunketsCommissionsMovementsOutDto> getJunketsCommissionsMovementsInteractor,
            IInteractor<UpdateJunketsCommissionsMovementsInDto, UpdateJunketsCommissionsMovementsOutDto> updateJunketsCommissionsMovementsInteractor,
            IInteractorAction<RemoveJunketsCommissionsMovementsInDto> removeJunketsCommissionsMovementsInteractor,
            IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto> hasVisitToday,
            IInteractor<GetJunketComissionsMovementsByOperationIdInDto, GetJunketComissionsMovementsByOperationIdOutDto> getJunketComissionsMovementsByOperationId,
            IInteractor<HasEnrolledMovementInDto, HasEnrolledMovementOutDto> hasEnrolledMovement,
            IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto> addJunketsComissionsMovementsData,
            IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto> processCommissionsCustomerAndEnrolledInteractor)
        {
            // The null checks run in parameter order, and each throws ArgumentNullException naming
            // the argument that failed, so a partly built controller is never returned to the
            // caller.
            AddJunketsCommissionsMovements = addJunketsCommissionsMovementsInteractor ?? throw new ArgumentNullException(nameof(addJunketsCommissionsMovementsInteractor));
            GetJunketsCommissionsMovements = getJunketsCommissionsMovementsInteractor ?? throw new ArgumentNullException(nameof(getJunketsCommissionsMovementsInteractor));
            UpdateJunketsCommissionsMovements = updateJunketsCommissionsMovementsInteractor ?? throw new ArgumentNullException(nameof(updateJunketsCommissionsMovementsInteractor));
            RemoveJunketsCommissionsMovements = removeJunketsCommissionsMovementsInteractor ?? throw new ArgumentNullException(nameof(removeJunketsCommissionsMovementsInteractor));
            HasVisitToday = hasVisitToday ?? throw new ArgumentNullException(nameof(hasVisitToday));
            GetJunketComissionsMovementsByOperationId = getJunketComissionsMovementsByOperationId ?? throw new ArgumentNullException(nameof(getJunketComissionsMovementsByOperationId));
            HasEnrolledMovement = hasEnrolledMovement ?? throw new ArgumentNullException(nameof(hasEnrolledMovement));
            AddJunketsComissionsMovementsData = addJunketsComissionsMovementsData ?? throw new ArgumentNullException(nameof(addJunketsComissionsMovementsData));
            // If only this last dependency is missing, all eight assignments above have already
            // run, but the throw still discards the instance.
            ProcessCommissionsCustomerAndEnrolledInteractor = processCommissionsCustomerAndEnrolledInteractor ?? throw new ArgumentNullException(nameof(processCommissionsCustomerAndEnrolledInteractor));
        }

    }
}
