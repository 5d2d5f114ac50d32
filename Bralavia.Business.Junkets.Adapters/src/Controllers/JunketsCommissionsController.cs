/*
 * Groups the commission use cases behind IJunketsCommissionsController: callers reach each
 * operation through a read-only property that holds an interactor given to the constructor, and
 * the class runs no logic of its own. Every interactor is required, and the set is fixed once
 * construction succeeds.
 */
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsCommissionsController : IJunketsCommissionsController
    {
        /// <summary>
        /// Add and update take a sequence of input DTOs and return one output DTO for the whole
        /// batch, while the get, remove and lookup operations take a single input.
        /// </summary>
        public IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto> AddJunketsCommissions { get; }
        public IInteractor<GetJunketsCommissionsInDto, GetJunketsCommissionsOutDto> GetJunketsCommissions { get; }
        public IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto> UpdateJunketsCommissions { get; }
        public IInteractorAction<RemoveJunketsCommissionsInDto> RemoveJunketsCommissions { get; }
        public IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto> GetJunketsCommissionsByJunketId { get; }
        public IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto> GetCommissionsByFlyerId { get; }

        public JunketsCommissionsController(
            IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto> addJunketsCommissionsInteractor,
            IInteractor<GetJunketsCommissionsInDto, GetJunketsCommissionsOutDto> getJunketsCommissionsInteractor,
            IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto> updateJunketsCommissionsInteractor,
            IInteractorAction<RemoveJunketsCommissionsInDto> removeJunketsCommissionsInteractor,
            IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto> getJunketsCommissionsByJunketIdInteractor,
            IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto> getCommissionsByFlyerId)
        {
            // Each assignment throws ArgumentNullException before the next one runs, so when
            // several arguments are null only the first in parameter order is reported; for
            // example, null add and flyer interactors give an exception naming
            // addJunketsCommissionsInteractor.
            AddJunketsCommissions = addJunketsCommissionsInteractor ?? throw new ArgumentNullException(nameof(addJunketsCommissionsInteractor));
            GetJunketsCommissions = getJunketsCommissionsInteractor ?? throw new ArgumentNullException(nameof(getJunketsCommissionsInteractor));
            UpdateJunketsCommissions = updateJunketsCommissionsInteractor ?? throw new ArgumentNullException(nameof(updateJunketsCommissionsInteractor));
            RemoveJunketsCommissions = removeJunketsCommissionsInteractor ?? throw new ArgumentNullException(nameof(removeJunketsCommissionsInteractor));
            GetJunketsCommissionsByJunketId = getJunketsCommissionsByJunketIdInteractor ?? throw new ArgumentNullException(nameof(getJunketsCommissionsByJunketIdInteractor));
            // The exception names this parameter getCommissionsByFlyerId, which lacks the
            // Interactor suffix the other parameters carry, so messages and logs show that shorter
            // name.
            GetCommissionsByFlyerId = getCommissionsByFlyerId ?? throw new ArgumentNullException(nameof(getCommissionsByFlyerId));
        }
    }
}
