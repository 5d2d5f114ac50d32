/*
 * Sets up a flyer code check. The constructor builds a mapper from the flyer mapping profile, and
 * a property fetches a child interactor that looks up flyers by junket code. Only the unit of work
 * factory goes to the base, so that child is not supplied through the constructor.
 */
using AutoMapper;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class ValidateFlyerCodeInteractor : Interactor<ValidateFlyerCodeInDto, ValidateFlyerCodeOutDto>
    {
        /// <summary>
        /// Fetched through GetInteractor each time it is read.
        /// </summary>
        private IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> getJunketFlyerByJunketCodeInteractor =>
            GetInteractor<IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto>>();

        /// <summary>
        /// Built from the flyer mapping profile, like the other flyer interactors.
        /// </summary>
        private IMapper mapper;
        public ValidateFlyerCodeInteractor(IUnitOfWorkFactory unitOfWorkFactory) : base(unitOfWorkFactory)
        {
            this.mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(ValidateFlyerCodeInDto request, IRequestResultBuilder<ValidateFlyerCodeOutDto> response)
        {
        }
    }
}
