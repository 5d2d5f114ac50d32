/*
 * Updates a flyer and replaces the flags linked to it within one transaction. OnExecute maps the
 * request to a flyer entity and updates it through the flyers repository. It then runs a nested
 * interactor that removes the flags linked to the flyer's id, and another that adds request.Flags.
 * The first failing step rolls back the transaction, sets an ErrorData error and returns; the
 * commit and success are reached only when all three steps succeed.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class UpdateJunketsAndFlagsInteractor : InteractorAction<UpdateFlyerAndFlagsInDto>
    {
        private readonly IMapper Mapper;

        /// <summary>
        /// These dependencies are fetched from the base class on each access; the constructor only
        /// hands them to the base.
        /// </summary>
        protected IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();
        private IInteractorAction<RemoveFlagsLinkedFlyerInDto> _removeFlagsLinkedFlyerInteractor => GetInteractor<IInteractorAction<RemoveFlagsLinkedFlyerInDto>>();
        private IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> _addFlagsInteractor => GetInteractor<IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto>>();



        public UpdateJunketsAndFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository entityRepository,
            IInteractorAction<RemoveFlagsLinkedFlyerInDto> removeFlagsLinkedFlyerInteractor,
            IInteractor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto> addFlagsInteractor) : base(unitOfWorkFactory, entityRepository, removeFlagsLinkedFlyerInteractor, addFlagsInteractor)
        {
            // The mapper is built per instance from the profile and converts the request DTO into
            // a JunketsFlyers entity.
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();

        }

        protected override void OnExecute(UpdateFlyerAndFlagsInDto request, IRequestResultBuilder response)
        {
            // The transaction must be open before the update so that a later failure can roll back
            // the flyer change as well.
            base.BeginTransaction();
            if (!_junketsFlyersRepository.Update(Mapper.Map<Domain.Entities.JunketsFlyers>(request)).Success)
            {
                base.RollbackTransaction();
                response.SetError((int)RequestError.ErrorData, "Error in update flyer");
                return;
            }

            // Removal runs before the add so that request.Flags are linked after the old links for
            // this flyer id have been cleared.
            if (!_removeFlagsLinkedFlyerInteractor.Execute(Context, new RemoveFlagsLinkedFlyerInDto() { FlyerId = request.Id }).Success)
            {
                base.RollbackTransaction();
                response.SetError((int)RequestError.ErrorData, "Error in remove flags linked on flyer");
                return;
            }

            // Context is passed so the nested interactor runs under the same context as this one.
            if (!_addFlagsInteractor.Execute(Context, request.Flags).Success)
            {
                base.RollbackTransaction();
                response.SetError((int)RequestError.ErrorData, "Error in add flags linked on flyer");
                return;
            }

            base.CommitTransaction();
            response.SetSuccess();
        }

    }
}
