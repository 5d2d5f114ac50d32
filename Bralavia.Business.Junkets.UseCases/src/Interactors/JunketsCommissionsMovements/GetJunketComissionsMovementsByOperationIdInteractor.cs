/*
 * Returns the commission movements recorded for an operation. The request is mapped to a filter
 * with the movements profile, the repository is queried inside a transaction, and the rows are
 * mapped to output DTOs. An empty result is reported as success with NotFound and a repository
 * failure as Error. The transaction is committed after whichever status was set.
 */
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.UseCases.Mappers;

using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using AutoMapper;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    public class GetJunketComissionsMovementsByOperationIdInteractor : Interactor<GetJunketComissionsMovementsByOperationIdInDto, GetJunketComissionsMovementsByOperationIdOutDto>
    {
        private readonly IMapper mapper;
        /// <summary>
        /// Resolved through the base GetRepository on every access; the constructor passes the same
        /// repository type to the base class.
        /// </summary>
        private IJunketsCommissionsMovementsRepository junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();
        public GetJunketComissionsMovementsByOperationIdInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsMovementsRepository entityRepository)
            : base(unitOfWorkFactory, entityRepository)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(GetJunketComissionsMovementsByOperationIdInDto request, IRequestResultBuilder<GetJunketComissionsMovementsByOperationIdOutDto> response)
        {
            BeginTransaction();

            var output = junketsCommissionsMovementsRepository.GetJunketComissionsMovementsByOperationId(mapper.Map<Domain.Entities.Filters.JunketsComissionsMovements.GetJunketComissionsMovementsByOperationIdFilter>(request));
            // Success and emptiness are checked separately, so callers can tell no matching
            // movements (NotFound, still a success) from a failed query (Error).
            if (output.Success)
            {
                if (output.Values.Any())
                {
                    // All rows are mapped and added in one call, so the response carries one value
                    // per stored movement.
                    response.AddValue(mapper.Map<IEnumerable<GetJunketComissionsMovementsByOperationIdOutDto>>(output.Values));

                    response.SetSuccess((int)StatusCodeResult.Ok, StatusCodeResult.Ok.ToString());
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
