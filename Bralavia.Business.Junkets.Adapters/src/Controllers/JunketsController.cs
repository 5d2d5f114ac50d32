/*
 * Groups twelve junket interactors behind one object and exposes each through a read-only
 * property, so callers choose a use case by property rather than by type. The constructor takes
 * one interactor per property and checks each for null as it assigns it. Because the properties
 * have only getters and are set only there, a constructed controller never returns null from any
 * of them. The class runs no logic of its own and holds no other state. Each property's generic
 * arguments fix the input and output DTO types for its use case.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsController : IJunketsController
    {
        public IInteractor<AddJunketsInDto, AddJunketsOutDto> AddJunkets { get; }
        public IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto> GetJunketById { get; }
        public IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto> UpdateJunkets { get; }
        public IInteractor<GetAllJunketsInDto, GetAllJunketsOutDto> GetAllJunkets { get; }
        public IInteractor<ExistsJunketInDto, ExistsJunketOutDto> ExistJunket { get; }
        public IInteractor<GetQueryJunketByReportTypeInDto, GetQueryJunketByReportTypeOutDto> GetQueryJunketByReportType { get; }
        public IInteractor<GetQueryJunketSelInDto, GetQueryJunketSelOutDto> GetQueryJunketSel { get; }
        public IInteractor<GetJunketDataInDto, GetJunketDataOutDto> GetJunketData { get; }
        public IInteractor<AddJunketDataInDto, AddJunketDataOutDto> AddJunketData { get; }
        public IInteractor<UpdateJunketsDataInDto, UpdateJunketsDataOutDto> UpdateJunketData { get; }
        /// <summary>
        /// GetAll is typed only by an output DTO, GetAllJunketsOutDto. GetAllJunkets returns the
        /// same DTO but also takes GetAllJunketsInDto, so the two are easy to swap by mistake.
        /// </summary>
        public IInteractor<GetAllJunketsOutDto> GetAll { get; }
        public IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto> IsAccountCreatedInJunketActive { get; }

        /// <summary>
        /// Anything that builds this class by position depends on this parameter order. The fourth
        /// and eleventh parameters share an output DTO and differ only in whether an input DTO type
        /// is given.
        /// </summary>
        public JunketsController(IInteractor<AddJunketsInDto, AddJunketsOutDto> addJunketsInteractor,
            IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto> getJunketByIdInteractor,
            IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto> updateJunketsInteractor,
            IInteractor<GetAllJunketsInDto, GetAllJunketsOutDto> getAllJunketsByFilterInteractor,
            IInteractor<ExistsJunketInDto, ExistsJunketOutDto> existJunketInteractor,
            IInteractor<GetQueryJunketByReportTypeInDto, GetQueryJunketByReportTypeOutDto> getQueryJunketByReportTypeInteractor,
            IInteractor<GetQueryJunketSelInDto, GetQueryJunketSelOutDto> getQueryJunketSelInteractor,
            IInteractor<GetJunketDataInDto, GetJunketDataOutDto> getJunketDataInteractor,
            IInteractor<AddJunketDataInDto, AddJunketDataOutDto> addJunketDataInteractor,
            IInteractor<UpdateJunketsDataInDto, UpdateJunketsDataOutDto> updateJunketDataInteractor,
            IInteractor<GetAllJunketsOutDto> getAllJunketsInteractor,
            IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto> isAccountCreatedInJunketActive)
        {
            // The checks run in assignment order. A null argument is reported only when every
            // argument checked before it is non-null, so the exception names the first null in
            // this sequence.
            AddJunkets = addJunketsInteractor ?? throw new ArgumentNullException(nameof(addJunketsInteractor));
            GetJunketById = getJunketByIdInteractor ?? throw new ArgumentNullException(nameof(getJunketByIdInteractor));
            UpdateJunkets = updateJunketsInteractor ?? throw new ArgumentNullException(nameof(updateJunketsInteractor));
            // The parameter named for filtering lands in GetAllJunkets, while
            // getAllJunketsInteractor, the one with no input DTO, is assigned to GetAll further
            // down.
            GetAllJunkets = getAllJunketsByFilterInteractor ?? throw new ArgumentNullException(nameof(getAllJunketsByFilterInteractor));
            ExistJunket = existJunketInteractor ?? throw new ArgumentNullException(nameof(existJunketInteractor));
            GetQueryJunketByReportType = getQueryJunketByReportTypeInteractor ?? throw new ArgumentNullException(nameof(getQueryJunketByReportTypeInteractor));
            GetQueryJunketSel = getQueryJunketSelInteractor ?? throw new ArgumentNullException(nameof(getQueryJunketSelInteractor));
            GetJunketData = getJunketDataInteractor ?? throw new ArgumentNullException(nameof(getJunketDataInteractor));
            AddJunketData = addJunketDataInteractor ?? throw new ArgumentNullException(nameof(addJunketDataInteractor));
            UpdateJunketData = updateJunketDataInteractor ?? throw new ArgumentNullException(nameof(updateJunketDataInteractor));
            GetAll = getAllJunketsInteractor ?? throw new ArgumentNullException(nameof(getAllJunketsInteractor));
            // The property and parameter share a name here, unlike the others, which drop the
            // Interactor suffix on the property.
            IsAccountCreatedInJunketActive = isAccountCreatedInJunketActive ?? throw new ArgumentNullException(nameof(isAccountCreatedInJunketActive));
        }
    }
}
