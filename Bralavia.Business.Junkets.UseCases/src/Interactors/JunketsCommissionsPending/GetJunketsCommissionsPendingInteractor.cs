/*
 * Looks up pending commission records by the data carried in the request. The request is mapped to
 * a JunketsCommissionsPending entity, which is passed to the repository's GetById inside a
 * transaction. The returned rows are mapped to output DTOs. No rows gives success with NotFound
 * and a failure gives Error; the transaction is committed afterwards.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsPending
{
    public class GetJunketsCommissionsPendingInteractor : Interactor<GetJunketsCommissionsPendingInDto, GetJunketsCommissionsPendingOutDto>
    {
        private readonly IMapper Mapper; private IJunketsCommissionsPendingRepository _junketsCommissionsPendingRepository => GetRepository<IJunketsCommissionsPendingRepository>();
        public GetJunketsCommissionsPendingInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsPendingRepository entityRepository)
            : base(unitOfWorkFactory,
                entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsPendingInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(GetJunketsCommissionsPendingInDto request, IRequestResultBuilder<GetJunketsCommissionsPendingOutDto> response)
        {
            BeginTransaction();

            // GetById takes an entity rather than a raw key, so the request is first mapped to
            // one; the query sees only the fields the pending profile fills.
            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsPending>(request);
            var result = _junketsCommissionsPendingRepository.GetById(entity);
            if (result.Success)
            {
                if (result.Values.Any())
                {
                    // The result is handled as a collection, so every row the repository returns
                    // for this lookup is mapped and added.
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketsCommissionsPendingOutDto>>(result.Values));

                    response.SetSuccess();
                }
                else
                {
                    response.SetSuccess((int)StatusCodeResult.NotFound, StatusCodeResult.NotFound.ToString());
                }
            }
            else
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            CommitTransaction();
        }
    }
}
