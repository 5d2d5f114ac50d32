/*
 * Fetches a block of pending commission records without any request input; it derives from the
 * single-type Interactor, and OnExecute takes only the response. The repository's
 * GetBlockJunketsCommissionsPending result is mapped to output DTOs inside a transaction. No rows
 * yields success with NotFound and a failed query yields Error. The transaction is committed once
 * the status is set.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsPending.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsPending
{
    public class GetBlockJunketsCommissionsPendingInteractor : Interactor<GetBlockJunketsCommissionsPendingOutDto>
    {
        private readonly IMapper mapper;
        private IJunketsCommissionsPendingRepository junketsCommissionsPendingRepository => GetRepository<IJunketsCommissionsPendingRepository>();
        public GetBlockJunketsCommissionsPendingInteractor(
            IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsPendingRepository entityRepository)
            : base(unitOfWorkFactory,
                  entityRepository)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsPendingInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(IRequestResultBuilder<GetBlockJunketsCommissionsPendingOutDto> response)
        {
            BeginTransaction();

            // Which rows form the block is decided entirely by the repository query; this method
            // passes no filter or size.
            RepositoryResult<Domain.Entities.JunketsCommissionsPending> result = junketsCommissionsPendingRepository.GetBlockJunketsCommissionsPending();

            if (result.Success)
            {
                if (result.Values.Any())
                {
                    // Every returned row becomes one output DTO through the pending profile, and
                    // all are added to the response in a single call.
                    response.AddValue(mapper.Map<IEnumerable<GetBlockJunketsCommissionsPendingOutDto>>(result.Values));

                    response.SetSuccess();
                }
                else
                {
                    // An empty block is not an error: callers see success with NotFound.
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
