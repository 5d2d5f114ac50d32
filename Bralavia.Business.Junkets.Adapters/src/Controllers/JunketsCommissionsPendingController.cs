/*
 * Bundles the pending-commission use cases behind IJunketsCommissionsPendingController and hands
 * out each of five constructor-supplied interactors through a get-only property. Any null
 * dependency stops construction with ArgumentNullException, so every property is set once the
 * object exists.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class JunketsCommissionsPendingController : IJunketsCommissionsPendingController
    {
        public IInteractor<AddJunketsCommissionsPendingInDto, AddJunketsCommissionsPendingOutDto> AddJunketsCommissionsPending { get; }
        public IInteractor<GetJunketsCommissionsPendingInDto, GetJunketsCommissionsPendingOutDto> GetJunketsCommissionsPending { get; }
        public IInteractor<UpdateJunketsCommissionsPendingInDto, UpdateJunketsCommissionsPendingOutDto> UpdateJunketsCommissionsPending { get; }
        /// <summary>
        /// Removal is an action typed only by its input DTO, whereas add, get and update each pair
        /// an input with an output DTO.
        /// </summary>
        public IInteractorAction<RemoveJunketsCommissionsPendingInDto> RemoveJunketsCommissionsPending { get; }
        /// <summary>
        /// This interactor is typed by an output DTO alone, so the block of pending commissions is
        /// requested without any input DTO.
        /// </summary>
        public IInteractor<GetBlockJunketsCommissionsPendingOutDto> GetBlockJunketsCommissionsPending { get; }

        public JunketsCommissionsPendingController(
            IInteractor<AddJunketsCommissionsPendingInDto, AddJunketsCommissionsPendingOutDto> addJunketsCommissionsPendingInteractor,
            IInteractor<GetJunketsCommissionsPendingInDto, GetJunketsCommissionsPendingOutDto> getJunketsCommissionsPendingInteractor,
            IInteractor<UpdateJunketsCommissionsPendingInDto, UpdateJunketsCommissionsPendingOutDto> updateJunketsCommissionsPendingInteractor,
            IInteractorAction<RemoveJunketsCommissionsPendingInDto> removeJunketsCommissionsPendingInteractor,
            IInteractor<GetBlockJunketsCommissionsPendingOutDto> getBlockJunketsCommissionsPending)
        {
            // Assignments follow parameter order, so when several arguments are null the exception
            // names the earliest one, for example addJunketsCommissionsPendingInteractor ahead of
            // getBlockJunketsCommissionsPending.
            AddJunketsCommissionsPending = addJunketsCommissionsPendingInteractor ?? throw new ArgumentNullException(nameof(addJunketsCommissionsPendingInteractor));
            GetJunketsCommissionsPending = getJunketsCommissionsPendingInteractor ?? throw new ArgumentNullException(nameof(getJunketsCommissionsPendingInteractor));
            UpdateJunketsCommissionsPending = updateJunketsCommissionsPendingInteractor ?? throw new ArgumentNullException(nameof(updateJunketsCommissionsPendingInteractor));
            RemoveJunketsCommissionsPending = removeJunketsCommissionsPendingInteractor ?? throw new ArgumentNullException(nameof(removeJunketsCommissionsPendingInteractor));
            // This parameter has no Interactor suffix, so that shorter name is what the exception
            // reports.
            GetBlockJunketsCommissionsPending = getBlockJunketsCommissionsPending ?? throw new ArgumentNullException(nameof(getBlockJunketsCommissionsPending));
        }
    }
}
