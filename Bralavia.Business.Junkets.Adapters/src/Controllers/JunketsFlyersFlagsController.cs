/*
 * Holds the six flyer-flag use cases as interactors passed in through the constructor and exposes
 * them as read-only properties that callers invoke directly. The class itself runs no logic. Each
 * argument is null-checked once, so every property is non-null for the life of the instance and
 * cannot be reassigned.
 */
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Core.Interfaces;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using System;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsFlyersFlagsController : IJunketsFlyersFlagsController
    {
        /// <summary>
        /// Takes a collection of add requests but yields a single out DTO, so one call covers a
        /// batch of flags.
        /// </summary>
        public IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> AddFlagsInteractor { get; }
        public IInteractor<GetJunketsFlyersFlagsInDto, GetJunketsFlyersFlagsOutDto> GetJunketsFlyersFlags { get; }
        public IInteractor<UpdateJunketsFlyersFlagsInDto, UpdateJunketsFlyersFlagsOutDto> UpdateFlagsInteractor { get; }
        /// <summary>
        /// The IInteractorAction properties carry only an input type, so these removals give the
        /// caller no out DTO.
        /// </summary>
        public IInteractorAction<RemoveJunketsFlyersFlagsInDto> RemoveJunketsFlyersFlags { get; }
        public IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto> GetFlagsByFlyerId { get; }
        public IInteractorAction<RemoveFlagsLinkedFlyerInDto> RemoveFlagsLinkedFlyer { get; }

        public JunketsFlyersFlagsController(IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> addFlagsInteractor,
            IInteractor<GetJunketsFlyersFlagsInDto, GetJunketsFlyersFlagsOutDto> getJunketsFlyersFlagsInteractor,
            IInteractor<UpdateJunketsFlyersFlagsInDto, UpdateJunketsFlyersFlagsOutDto> updateFlagsInteractor,
            IInteractorAction<RemoveJunketsFlyersFlagsInDto> removeJunketsFlyersFlagsInteractor,
            IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto> getFlagsByFlyerId,
            IInteractorAction<RemoveFlagsLinkedFlyerInDto> removeFlagsLinkedFlyer)
        {
            // Each ?? throw stops construction with an ArgumentNullException that names the
            // missing parameter. Arguments are checked top to bottom, so if several are null, the
            // first one in this order is the one reported.
            AddFlagsInteractor = addFlagsInteractor ?? throw new ArgumentNullException(nameof(addFlagsInteractor));
            GetJunketsFlyersFlags = getJunketsFlyersFlagsInteractor ?? throw new ArgumentNullException(nameof(getJunketsFlyersFlagsInteractor));
            UpdateFlagsInteractor = updateFlagsInteractor ?? throw new ArgumentNullException(nameof(updateFlagsInteractor));
            RemoveJunketsFlyersFlags = removeJunketsFlyersFlagsInteractor ?? throw new ArgumentNullException(nameof(removeJunketsFlyersFlagsInteractor));
            GetFlagsByFlyerId = getFlagsByFlyerId ?? throw new ArgumentNullException(nameof(getFlagsByFlyerId));
            RemoveFlagsLinkedFlyer = removeFlagsLinkedFlyer ?? throw new ArgumentNullException(nameof(removeFlagsLinkedFlyer));
        }
    }
}
