/*
 * Ties a junket flyer to an account and its commissions inside one transaction. When the request
 * has an AccountId, it first loads the flags for the request's FlyerId; if that lookup fails, it
 * stops with InvalidInput and a rollback. Every request that gets past that point then passes
 * AccountId, FirstFlyer, FlyerId, JunketId and OperationId to the commissions interactor, which
 * shares the same Context. A failure there also rolls back, and success commits.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Processes
{
    public class ProcessJunketToAccountInteractor : Interactor<ProcessJunketToAccountInDto, ProcessJunketToAccountOutDto>
    {
        private IMapper mapper;

        /// <summary>
        /// Both collaborators are resolved through GetInteractor on each read and correspond to the
        /// two interactors passed to the base constructor.
        /// </summary>
        private IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto> getFlagsByFlyerIdInteractor
        {
            get { return GetInteractor<IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto>>(); }
        }

        private IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto> processCommissionsCustomerAndEnrolledInteractor
        {
            get { return GetInteractor<IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto>>(); }
        }



        public ProcessJunketToAccountInteractor(
                IUnitOfWorkFactory unitOfWorkFactory,
                IInteractor<GetJunketsFlyersFlagsByFlyerIdInDto, GetJunketsFlyersFlagsByFlyerIdOutDto> getFlagsByFlyerIdInteractor,
                IInteractor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto> processCommissionsCustomerAndEnrolledInteractor)
            :
            base(unitOfWorkFactory, getFlagsByFlyerIdInteractor, processCommissionsCustomerAndEnrolledInteractor)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile<ProcessesInteractorProfile>()).CreateMapper();


        }

        /// <inheritdoc/>
        protected override void  OnExecute(ProcessJunketToAccountInDto request, IRequestResultBuilder<ProcessJunketToAccountOutDto> response)
        {
            base.BeginTransaction();



            // The flag lookup runs only for requests with an account; with a null AccountId,
            // control goes straight to commission processing.
            if (request.AccountId != null)
            {
                var input = new GetJunketsFlyersFlagsByFlyerIdInDto()
                {
                    FlyerId = request.FlyerId
                };

                var resultFlagFlyerId = getFlagsByFlyerIdInteractor.Execute(Context, input);

                // A failed lookup ends the use case before any commission work and rolls back the
                // transaction opened above.
                if (!resultFlagFlyerId.Success)
                {
                    response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
                    base.RollbackTransaction();

                    return;
                }

                if (resultFlagFlyerId.Values.Any())
                {
                    resultFlagFlyerId.Values.ToList().ForEach(f =>
                    {
                    });

                }





            }
            // Built on both paths; the five fields are copied one to one from the request, so a
            // null AccountId is passed through unchanged.
            var processCommissionsInDto = new ProcessCommissionsCustomerAndEnrolledInDto()
            {
                AccountId = request.AccountId,
                FirstFlyer = request.FirstFlyer,
                FlyerId = request.FlyerId,
                JunketId = request.JunketId,
                OperationId = request.OperationId
            };



            // Shares this interactor's Context, so the commission step runs within the transaction
            // begun at the top.
            var resultProcess = processCommissionsCustomerAndEnrolledInteractor.Execute(Context, processCommissionsInDto);

            if (!resultProcess.Success)
            {
                response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
                base.RollbackTransaction();

                return;
            }
            else
            {

                // Success is set before the commit below; the failure branch returns early, so
                // CommitTransaction runs only when the commission step succeeded.
                response.SetSuccess();
            }
            base.CommitTransaction();




        }
    }
}
