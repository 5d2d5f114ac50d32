/*
 * Saves a junket and its commissions as one unit of work inside a transaction. The request is
 * mapped onto the junket update interactor, and then its Commissions are mapped onto the
 * commissions update interactor, both run with this interactor's Context. If either step fails,
 * the response gets an error naming that step, the transaction is rolled back, and execution
 * stops. Only when both steps succeed is the transaction committed and the request's Id returned.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class UpdateJunketsDataInteractor : Interactor<UpdateJunketsDataInDto, UpdateJunketsDataOutDto>
    {
        /// <summary>
        /// Built once per instance from JunketsInteractorProfile, which decides which request
        /// fields reach each update DTO.
        /// </summary>
        private readonly IMapper Mapper;
        
        private IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto> _updateJunketsInteractor
        {
            get { return GetInteractor<IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto>>(); }
        }

        /// <summary>
        /// The commissions updater receives the whole sequence in a single call, not one call per
        /// commission.
        /// </summary>
        private IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto> _updateJunketsCommissionsInteractor
        {
            get { return GetInteractor<IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto>>(); }
        }

        public UpdateJunketsDataInteractor(IUnitOfWorkFactory unitOfWorkFactory,
                                           IInteractor<UpdateJunketsInDto, UpdateJunketsOutDto> updateJunketsInteractor,
                                           IInteractor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto> updateJunketsCommissionsInteractor)
                                           : base(unitOfWorkFactory, updateJunketsInteractor, updateJunketsCommissionsInteractor)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<JunketsInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(UpdateJunketsDataInDto request, IRequestResultBuilder<UpdateJunketsDataOutDto> response)
        {
            BeginTransaction();

            IRequestResult<UpdateJunketsOutDto> _updateJunketsResult = _updateJunketsInteractor.Execute(Context,
                Mapper.Map<UpdateJunketsInDto>(request));

            if (!_updateJunketsResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in UpdateJunketsInteractor");
                // At this point nothing has been written for commissions; the rollback after a
                // commission failure discards the junket update made first.
                RollbackTransaction();
                return;
            }

            // Reached only after the junket update succeeded, so commissions are never written for
            // a junket whose update failed.
            IRequestResult<UpdateJunketsCommissionsOutDto> _updateJunketsCommissionsResult = _updateJunketsCommissionsInteractor.Execute(Context,
                Mapper.Map<IEnumerable<UpdateJunketsCommissionsInDto>>(request.Commissions));

            if (!_updateJunketsCommissionsResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in UpdateJunketsCommissionsInteractor");
                RollbackTransaction();
                return;
            }

            // The commit comes before the output is built, so an Id is reported only for changes
            // that were committed.
            CommitTransaction();

            // The Id is echoed from the request, not read from either update result.
            response.AddValue(new UpdateJunketsDataOutDto()
            {
                Id = request.Id
            });

            response.SetSuccess();
        }
    }
}
