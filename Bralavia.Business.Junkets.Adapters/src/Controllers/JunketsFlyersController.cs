/*
 * Gathers the flyer use cases behind IJunketsFlyersController as thirteen get-only properties,
 * each holding an interactor that the constructor receives and checks for null. The class keeps no
 * other state and runs no logic, so callers choose a property and invoke its interactor, and any
 * order between operations is theirs to keep. Because every assignment throws on null, an existing
 * instance always has all thirteen interactors set.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsFlyersController : IJunketsFlyersController
    {
        /// <summary>
        /// Adding flyers takes one input DTO and returns an output DTO, unlike the commission
        /// controller, where add accepts a sequence.
        /// </summary>
        public IInteractor<AddFlyersInDto, AddFlyersOutDto> AddFlyers { get; }
        public IInteractor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto> GetFlyersById { get; }
        /// <summary>
        /// Update, Remove and UpdateJunketsAndFlags are actions, so callers get no result DTO from
        /// them. Any outcome must be read back through a get operation.
        /// </summary>
        public IInteractorAction<UpdateJunketsFlyersInDto> UpdateFlyers { get; }
        public IInteractorAction<RemoveJunketsFlyersInDto> RemoveJunketsFlyers { get; }
        public IInteractorAction<UpdateFlyerAndFlagsInDto> UpdateJunketsAndFlags { get; }
        /// <summary>
        /// Checking whether a code exists and generating a unique code are separate interactors.
        /// The controller does not link them, so a caller that needs both must invoke each one in
        /// turn.
        /// </summary>
        public IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> ExistCodeFlyer { get; }
        public IInteractor<GenerateUniqueCodeInDto, GenerateUniqueCodeOutDto> GenerateUniqueCode { get; }
        /// <summary>
        /// The property GetFlyersToJunket is bound to the GetFlyersByJunketId DTO types and to the
        /// constructor parameter getFlyersToJunket, so both names refer to the same operation.
        /// </summary>
        public IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto> GetFlyersToJunket { get; }
        public IInteractor<GetJunketFlyersAndFlagsInDto, GetJunketFlyersAndFlagsOutDto> GetJunketFlyersAndFlags { get; }
        public IInteractor<GetQueryJunketsFlyersReportInDto, GetQueryJunketsFlyersReportOutDto> GetQueryJunketsFlyersReport { get; }
        public IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> GetJunketFlyerByJunketCode { get; }
        public IInteractor<GetJunketFlyerDataInDto, GetJunketFlyerDataOutDto> GetJunketFlyerData { get; }
        public IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto> AccountHasValidFlyerFlag { get; }

        public JunketsFlyersController(
            IInteractor<AddFlyersInDto, AddFlyersOutDto> addFlyersInteractor,
            IInteractor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto> getFlyersByIdInteractor,
            IInteractorAction<UpdateJunketsFlyersInDto> updateFlyersInteractor,
            IInteractorAction<RemoveJunketsFlyersInDto> removeJunketsFlyersInteractor,
            IInteractorAction<UpdateFlyerAndFlagsInDto> updateJunketsAndFlags,
            IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> existCodeFlyer,
            IInteractor<GenerateUniqueCodeInDto, GenerateUniqueCodeOutDto> generateUniqueCode,
            IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto> getFlyersToJunket,
            IInteractor<GetJunketFlyersAndFlagsInDto, GetJunketFlyersAndFlagsOutDto> getJunketFlyersAndFlags,
            IInteractor<GetQueryJunketsFlyersReportInDto, GetQueryJunketsFlyersReportOutDto> getQueryJunketsFlyersReport,
            IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> getJunketFlyerByJunketCode,
            IInteractor<GetJunketFlyerDataInDto, GetJunketFlyerDataOutDto> getJunketFlyerDataInteractor,
            IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto> accountHasValidFlyerFlag)
        {
            // Each assignment checks its argument and throws ArgumentNullException with the
            // parameter name, so the first null in parameter order stops construction; for
            // example, a null updateFlyersInteractor and a null accountHasValidFlyerFlag report
            // only updateFlyersInteractor.
            AddFlyers = addFlyersInteractor ?? throw new ArgumentNullException(nameof(addFlyersInteractor));
            GetFlyersById = getFlyersByIdInteractor ?? throw new ArgumentNullException(nameof(getFlyersByIdInteractor));
            UpdateFlyers = updateFlyersInteractor ?? throw new ArgumentNullException(nameof(updateFlyersInteractor));
            RemoveJunketsFlyers = removeJunketsFlyersInteractor ?? throw new ArgumentNullException(nameof(removeJunketsFlyersInteractor));
            // From here on the parameters drop the Interactor suffix, except
            // getJunketFlyerDataInteractor, and exception messages report each name exactly as
            // declared.
            UpdateJunketsAndFlags = updateJunketsAndFlags ?? throw new ArgumentNullException(nameof(updateJunketsAndFlags));
            ExistCodeFlyer = existCodeFlyer ?? throw new ArgumentNullException(nameof(existCodeFlyer));
            GenerateUniqueCode = generateUniqueCode ?? throw new ArgumentNullException(nameof(generateUniqueCode));
            GetFlyersToJunket = getFlyersToJunket ?? throw new ArgumentNullException(nameof(getFlyersToJunket));
            GetJunketFlyersAndFlags = getJunketFlyersAndFlags ?? throw new ArgumentNullException(nameof(getJunketFlyersAndFlags));
            GetQueryJunketsFlyersReport = getQueryJunketsFlyersReport ?? throw new ArgumentNullException(nameof(getQueryJunketsFlyersReport));
            GetJunketFlyerByJunketCode = getJunketFlyerByJunketCode ?? throw new ArgumentNullException(nameof(getJunketFlyerByJunketCode));
            // The property GetJunketFlyerData drops the Interactor suffix that its parameter
            // carries, so the exception text and the member name differ.
            GetJunketFlyerData = getJunketFlyerDataInteractor ?? throw new ArgumentNullException(nameof(getJunketFlyerDataInteractor));
            // As the last check, this throw runs only after all twelve earlier interactors were
            // assigned, yet the partly built instance is still never returned.
            AccountHasValidFlyerFlag = accountHasValidFlyerFlag ?? throw new ArgumentNullException(nameof(accountHasValidFlyerFlag));
        }
    }
}
