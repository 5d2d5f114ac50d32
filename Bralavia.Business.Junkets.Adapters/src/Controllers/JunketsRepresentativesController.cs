/*
 * Bundles the twelve representative use cases (add, update, remove, existence and enabled checks,
 * lookups and queries) as interactors supplied through the constructor and exposed as get-only
 * properties. The class performs no work of its own. A caller reads a property and invokes the
 * interactor behind it, so what each call does depends on the injected implementation.
 * Construction rejects any null argument, so consumers can call any property without a null check.
 */
using Bralavia.Business.Junkets.Interfaces.Controllers;
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsRepresentativesController : IJunketsRepresentativesController
    {

        public IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto> AddJunketsRepresentatives { get; }
        public IInteractor<UpdateJunketsRepresentativesInDto, UpdateJunketsRepresentativesOutDto> UpdateJunketsRepresentatives { get; }
        /// <summary>
        /// Like the add and update properties, it takes an in DTO. As an IInteractorAction it has
        /// no out type, so callers get no result object back.
        /// </summary>
        public IInteractorAction<RemoveJunketsRepresentativesInDto> RemoveJunketsRepresentatives { get; }
        public IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto> ExistsJunketsRepresentatives { get; }
        public IInteractor<IsEnabledInDto, IsEnabledOutDto> IsEnabled { get; }
        public IInteractor<HaveJunketAssociatedInDto, HaveJunketAssociatedOutDto> HaveJunketAssociated { get; }
        public IInteractor<GetJunketRepresentativeByCodeInDto, GetJunketRepresentativeByCodeOutDto> GetJunketRepresentativeByCode { get; }
        /// <summary>
        /// Returns a sequence of GetAllJunketsRepresentativesOutDto and is fed from the constructor
        /// parameter named getAllJunketsRepresentativesByFilterInteractor. Do not confuse it with
        /// GetAll, which uses the same out DTO type.
        /// </summary>
        public IInteractor<GetAllJunketsRepresentativesInDto, IEnumerable<GetAllJunketsRepresentativesOutDto>> GetAllJunketsRepresentatives { get; }
        public IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto> GetJunketRepresentativeByJunketId { get; }

        public IInteractor<GetQueryRepresentativesInDto, GetQueryRepresentativesOutDto> GetQueryRepresentatives { get; }

        /// <summary>
        /// Has a single type argument, the out DTO, whereas the other interactors here also take an
        /// in DTO. Its result is one GetAllJunketsRepresentativesOutDto rather than a sequence.
        /// </summary>
        public IInteractor<GetAllJunketsRepresentativesOutDto> GetAll { get; }

        public IInteractor<AddJunketRepresentativesDataInDto, AddJunketRepresentativesDataOutDto> AddJunketRepresentativesData { get; }

        /// <summary>
        /// Parameter order mirrors the property list. Every parameter has a distinct interface
        /// type, so passing two arguments in swapped positions fails to compile instead of wiring
        /// the wrong interactor.
        /// </summary>
        public JunketsRepresentativesController(IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto> addJunketsRepresentativesInteractor,
            IInteractor<UpdateJunketsRepresentativesInDto, UpdateJunketsRepresentativesOutDto> updateJunketsRepresentativesInteractor,
            IInteractorAction<RemoveJunketsRepresentativesInDto> removeJunketsRepresentativesInteractor,
            IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto> existsJunketsRepresentativesInteractor,
            IInteractor<IsEnabledInDto, IsEnabledOutDto> isEnabledInteractor,
            IInteractor<HaveJunketAssociatedInDto, HaveJunketAssociatedOutDto> haveJunketAssociatedInteractor,
            IInteractor<GetJunketRepresentativeByCodeInDto, GetJunketRepresentativeByCodeOutDto> getJunketRepresentativeByCodeInteractor,
            IInteractor<GetAllJunketsRepresentativesInDto, IEnumerable<GetAllJunketsRepresentativesOutDto>> getAllJunketsRepresentativesByFilterInteractor,
            IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto> getJunketRepresentativeByJunketIdInteractor,
            IInteractor<GetQueryRepresentativesInDto, GetQueryRepresentativesOutDto> getQueryRepresentativesInteractor,
            IInteractor<GetAllJunketsRepresentativesOutDto> getAllJunketsRepresentativesInteractor,
            IInteractor<AddJunketRepresentativesDataInDto, AddJunketRepresentativesDataOutDto> addJunketRepresentativesDataInteractor)
        {
            // Assignments run top to bottom. When several arguments are null, the
            // ArgumentNullException names the first one in this order, and the partly built object
            // is never returned.
            AddJunketsRepresentatives = addJunketsRepresentativesInteractor ?? throw new ArgumentNullException(nameof(addJunketsRepresentativesInteractor));
            UpdateJunketsRepresentatives = updateJunketsRepresentativesInteractor ?? throw new ArgumentNullException(nameof(updateJunketsRepresentativesInteractor));
            RemoveJunketsRepresentatives = removeJunketsRepresentativesInteractor ?? throw new ArgumentNullException(nameof(removeJunketsRepresentativesInteractor));
            ExistsJunketsRepresentatives = existsJunketsRepresentativesInteractor ?? throw new ArgumentNullException(nameof(existsJunketsRepresentativesInteractor));
            IsEnabled = isEnabledInteractor ?? throw new ArgumentNullException(nameof(isEnabledInteractor));
            HaveJunketAssociated = haveJunketAssociatedInteractor ?? throw new ArgumentNullException(nameof(haveJunketAssociatedInteractor));
            GetJunketRepresentativeByCode = getJunketRepresentativeByCodeInteractor ?? throw new ArgumentNullException(nameof(getJunketRepresentativeByCodeInteractor));
            // The names shift here: the ByFilter parameter backs GetAllJunketsRepresentatives,
            // while getAllJunketsRepresentativesInteractor, the one without ByFilter, backs GetAll
            // below.
            GetAllJunketsRepresentatives = getAllJunketsRepresentativesByFilterInteractor ?? throw new ArgumentNullException(nameof(getAllJunketsRepresentativesByFilterInteractor));
            GetJunketRepresentativeByJunketId = getJunketRepresentativeByJunketIdInteractor ?? throw new ArgumentNullException(nameof(getJunketRepresentativeByJunketIdInteractor));
            GetQueryRepresentatives = getQueryRepresentativesInteractor ?? throw new ArgumentNullException(nameof(getQueryRepresentativesInteractor));
            GetAll = getAllJunketsRepresentativesInteractor ?? throw new ArgumentNullException(nameof(getAllJunketsRepresentativesInteractor));
            AddJunketRepresentativesData = addJunketRepresentativesDataInteractor ?? throw new ArgumentNullException(nameof(addJunketRepresentativesDataInteractor));
        }

    }
}
