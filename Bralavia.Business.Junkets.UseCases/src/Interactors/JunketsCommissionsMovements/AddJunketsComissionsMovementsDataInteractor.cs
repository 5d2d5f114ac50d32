/*
 * Records pending commission movements for one flyer's operation. Inside one transaction it asks a
 * nested interactor for the commissions configured on the request's FlyerId. It then sets the
 * amount of NORMAL, VARIABLE and EXTRA commissions to their fixed value and keeps those whose type
 * appears in the request's commission list. A second nested interactor receives one movement per
 * kept commission. Both nested calls receive this interactor's Context. If either fails, the
 * transaction is rolled back and Error is reported; otherwise the response is marked successful
 * and the transaction is committed.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Database;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    public class AddJunketsComissionsMovementsDataInteractor : Interactor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto>
    {
        private readonly IMapper mapper;
        /// <summary>
        /// Each access calls the base GetInteractor; the same interface types are passed to the
        /// base constructor below.
        /// </summary>
        private IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto> getCommissionsByFlyerId => GetInteractor<IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto>>();
        private IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>> addJunketsCommissionsMovementsInteractor => GetInteractor<IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>>>();
        public AddJunketsComissionsMovementsDataInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IInteractor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto> getCommissionsByFlyerId,
            IInteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>> addJunketsCommissionsMovementsInteractor)
            : base(unitOfWorkFactory, getCommissionsByFlyerId, addJunketsCommissionsMovementsInteractor)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(AddJunketsComissionsMovementsDataInDto request, IRequestResultBuilder<AddJunketsComissionsMovementsDataOutDto> response)
        {
            BeginTransaction();

            var getComissionsByFlyerIdInDto = new GetCommissionsByFlyerIdInDto { FlyerId = request.FlyerId };
            var responseGetComissionsByFlyerId = getCommissionsByFlyerId.Execute(Context, getComissionsByFlyerIdInDto);

            // A failed lookup and a flyer with no commissions are handled the same way: nothing is
            // written, the transaction is rolled back and the caller gets Error.
            if (!responseGetComissionsByFlyerId.Success || !responseGetComissionsByFlyerId.Values.Any())
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                RollbackTransaction();
                return;
            }


            var getCommissionsByFlyerIdResponseOutDtos = responseGetComissionsByFlyerId.Values.ToList();
            // For the three listed types the amount becomes FixedValue, so a NORMAL commission
            // with FixedValue 50 yields a movement of 50. Any other type keeps the
            // CommissionAmount it came back with.
            getCommissionsByFlyerIdResponseOutDtos.ForEach(c =>
            {
                switch (c.Type)
                {
                    case Enums.CommissionType.NORMAL:
                    case Enums.CommissionType.VARIABLE:
                    case Enums.CommissionType.EXTRA:
                        c.CommissionAmount = c.FixedValue;
                        break;
                    default:
                        break;
                }
            });

            // Keeps the flyer's commissions whose Type is among the requested types. A type
            // repeated in the request adds no duplicates, but two flyer commissions of the same
            // type both pass. An empty request list leaves nothing to add.
            var valuesFind = getCommissionsByFlyerIdResponseOutDtos.Where(x => request.Comissions.Select(y => y.Type).ToList().Contains(x.Type)).ToList();


            var addJunketsCommissionsMovementsInDtos = new List<AddJunketsCommissionsMovementsInDto>();
            foreach (var valueFind in valuesFind)
            {
                addJunketsCommissionsMovementsInDtos.Add(new AddJunketsCommissionsMovementsInDto()
                {
                    AccountId = request.AccountId,
                    FlyerId = request.FlyerId,
                    OperationId = request.OperationId,
                    Type = valueFind.Type,
                    Status = StatusComissionMovement.Pending,
                    Amount = valueFind.CommissionAmount,
                    Creation = WGDB.Now
                });
            }

            // The whole list is added in one call, so its single Success flag decides the outcome
            // for every movement. An empty list still goes through this call.
            var addMovementsResult = addJunketsCommissionsMovementsInteractor.Execute(Context, addJunketsCommissionsMovementsInDtos);

            if (!addMovementsResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                RollbackTransaction();
                return;
            }

            response.SetSuccess();

            CommitTransaction();
        }
    }
}
