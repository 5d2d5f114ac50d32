/*
 * Updates a flyer and replaces its flag links as one unit. It runs three child interactors in a
 * fixed order, each with this interactor's Context: update the flyer, delete the flags linked to
 * it, then add the flags from the request. The first step that fails rolls back, sets an error
 * message naming that step and stops, so later steps never run. The commit happens only after all
 * three steps succeed.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class UpdateFlyerDataInteractor: InteractorAction<UpdateFlyerAndFlagsInDto>
    {
        /// <summary>
        /// Maps the request to the child DTOs: the whole request for the flyer update and
        /// request.Flags for the flag insert.
        /// </summary>
        private readonly IMapper Mapper;
        /// <summary>
        /// Each child interactor is fetched through GetInteractor on every read. The same three
        /// instances are also passed to the base constructor.
        /// </summary>
        private IInteractorAction<RemoveFlagsLinkedFlyerInDto> _removeFlagsLinkedFlyerInteractor => GetInteractor<IInteractorAction<RemoveFlagsLinkedFlyerInDto>>();
        private IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> _addFlagsInteractor => GetInteractor<IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto>>();
        private IInteractorAction<UpdateJunketsFlyersInDto> UpdateJunketsFlyerInteractor => GetInteractor<IInteractorAction<UpdateJunketsFlyersInDto>>();

        public UpdateFlyerDataInteractor(IUnitOfWorkFactory unitOfWorkFactory,
                                            IInteractorAction<RemoveFlagsLinkedFlyerInDto> removeFlagsLinkedFlyerInteractor,
                                            IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> addFlagsInteractor,
                                            IInteractorAction<UpdateJunketsFlyersInDto> updateJunketsFlyerInteractor
                                        )
                                        : base(unitOfWorkFactory, removeFlagsLinkedFlyerInteractor, addFlagsInteractor, updateJunketsFlyerInteractor)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(UpdateFlyerAndFlagsInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();

            // The flyer update runs first, so a failure here leaves the flags untouched and rolls
            // back before any link is removed.
            var afterUpdateJunketFlyerResult = UpdateJunketsFlyerInteractor.Execute(Context, Mapper.Map<UpdateJunketsFlyersInDto>(request));
            if (!afterUpdateJunketFlyerResult.Success)
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, "Error in update flyer");
                return;
            }

            // The delete is keyed by request.Id, so that Id must be the flyer's id. Old links are
            // cleared before the insert below so they do not survive next to the new ones.
            var afterDeleteFlagResult = _removeFlagsLinkedFlyerInteractor.Execute(Context, new RemoveFlagsLinkedFlyerInDto { FlyerId = request.Id });
            if (!afterDeleteFlagResult.Success)
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, "Error in remove flags linked on flyer");
                return;
            }

            // Only request.Flags is mapped here and request.Id is not passed to this step, so each
            // mapped flag entry has to carry its own flyer reference.
            var afterInsertFlagResult = _addFlagsInteractor.Execute(Context, Mapper.Map<IEnumerable<AddJunketsFlyersFlagsInDto>>(request.Flags));
            if (!afterInsertFlagResult.Success)
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, "Error in add flags linked on flyer");
                return;
            }

            // Reached only when all three child results succeeded.
            CommitTransaction();
            response.SetSuccess();
        }
    }
}
