/*
 * Creates a junket together with its commissions as one transactional use case. OnExecute opens a
 * transaction and asks the exists interactor whether the request's Code is taken. It then adds the
 * junket through the add interactor, stamps the returned Id onto every commission, and adds those
 * commissions in one batch call. Each nested call receives the same Context. A failure at any step
 * sets an error and rolls back before returning; only the full path commits and returns the new
 * Id.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class AddJunketDataInteractor:Interactor<AddJunketDataInDto,AddJunketDataOutDto>
    {
        #region Members

        /// <summary>
        /// Built once per instance from JunketsInteractorProfile; it maps the request to
        /// AddJunketsInDto and the commissions to the batch input sequence.
        /// </summary>
        private readonly IMapper Mapper;
        #endregion


        #region Interactors

        /// <summary>
        /// Each of these properties is resolved again through GetInteractor on every read; their
        /// three types match the collaborators handed to the base constructor.
        /// </summary>
        private IInteractor<ExistsJunketInDto, ExistsJunketOutDto> _existJunketInteractor
        {
            get { return GetInteractor<IInteractor<ExistsJunketInDto, ExistsJunketOutDto>>(); }
        }

        private IInteractor<AddJunketsInDto, AddJunketsOutDto> _addJunketInteractor
        {
            get { return GetInteractor<IInteractor<AddJunketsInDto, AddJunketsOutDto>>(); }
        }
        private IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto> _addJunketCommissionsInteractor
        {
            get { return GetInteractor<IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto>>(); }
         }
       
        #endregion



        #region Constructor

        public AddJunketDataInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IInteractor<ExistsJunketInDto, ExistsJunketOutDto> existJunketInteractor,
            IInteractor<AddJunketsInDto, AddJunketsOutDto> addJunketInteractor,
            IInteractor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto> addJunketCommissionsInteractor
            ) :
            base(unitOfWorkFactory, existJunketInteractor, addJunketInteractor, addJunketCommissionsInteractor)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsInteractorProfile>()).CreateMapper();
        }

        #endregion

        #region Overrides of Interactor<AddJunketDataInDto,AddJunketDataOutDto>

        /// <inheritdoc/>
        protected override void OnExecute(AddJunketDataInDto request, IRequestResultBuilder<AddJunketDataOutDto> response)
        {
            #region Inicio Transacción
                // Opened before the existence check so every later step runs inside one
                // transaction, which the branches below either roll back or commit.
                BeginTransaction();
            #endregion


            var existResult = _existJunketInteractor.Execute(Context, new ExistsJunketInDto() { CodeJunket=request.Code });
            if (!existResult.Success)
            {
                response.SetError( (int)StatusCodeResult.InvalidInput,
                    StatusCodeResult.InvalidInput.ToString() +" in ExistJunketInteractor "  );

                RollbackTransaction();

                return;
            }


            // A duplicate Code is reported with JunketCodeExists, a code distinct from the
            // InvalidInput used for failed sub-calls, and nothing is written.
            if (existResult.Values.First().Exist)
            {
                response.SetError((int)StatusCodeResult.JunketCodeExists);

                RollbackTransaction();

                return;
            }
            var resultAddJunket = _addJunketInteractor.Execute(Context, Mapper.Map<AddJunketsInDto>(request));


            if (!resultAddJunket.Success)
            {
                response.SetError((int)StatusCodeResult.InvalidInput,
                    StatusCodeResult.InvalidInput.ToString()+" in AddJunketsInteractor " );

                RollbackTransaction();

                return;
            }
            // Example: if the add step returns Id 42, request.Id becomes 42, each commission's
            // JunketId is set to 42, and the output below carries Id 42.
            request.Id = resultAddJunket.Values.FirstOrDefault().Id;

            request.Commissions.ToList().ForEach(x => x.JunketId = request.Id);

            var resultAddCommission = _addJunketCommissionsInteractor.Execute(Context, Mapper.Map<IEnumerable<AddJunketsCommissionsInDto>>(request.Commissions));

            if (!resultAddCommission.Success)
            {

                response.SetError((int)StatusCodeResult.InvalidInput,
                StatusCodeResult.InvalidInput.ToString() + " in AddJunketCommissionInteractor ");

                RollbackTransaction();

                return;
            }
            else
            {

                // The commit comes before the output value is added, so the Id is reported only
                // after the junket and its commissions are both committed.
                CommitTransaction();
                response.AddValue(new AddJunketDataOutDto()
                {
                    Id = request.Id
                });
            }


            response.SetSuccess();
        }

    }
    #endregion

}
