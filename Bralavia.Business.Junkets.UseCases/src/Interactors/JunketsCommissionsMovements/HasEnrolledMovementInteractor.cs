/*
 * Answers a yes-or-no question for the criteria in the request. The request is mapped to a
 * HasEnrolledMovementFilter and the repository's HasEnrolledMovement query runs inside a
 * transaction. Its first value is wrapped in a HasEnrolledMovementOutDto. An empty result gives
 * success with NotFound and a failure gives Error; the transaction is committed afterwards.
 */
using System.Linq;
using AutoMapper;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    public class HasEnrolledMovementInteractor : Interactor<HasEnrolledMovementInDto, HasEnrolledMovementOutDto>
    {
        private readonly IMapper mapper;
        private IJunketsCommissionsMovementsRepository junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();
        public HasEnrolledMovementInteractor(IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsCommissionsMovementsRepository entityRepository)
            : base(unitOfWorkFactory, entityRepository)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(HasEnrolledMovementInDto request, IRequestResultBuilder<HasEnrolledMovementOutDto> response)
        {
            BeginTransaction();

            var hasEnrolledMovementFilter = mapper.Map<HasEnrolledMovementFilter>(request);
            var output = junketsCommissionsMovementsRepository.HasEnrolledMovement(hasEnrolledMovementFilter);
            if (output.Success)
            {
                // Only the first value is used and any further values are ignored. NotFound here
                // means the query produced no rows, which is distinct from a false answer.
                if (output.Values.Any())
                {
                    response.AddValue(new HasEnrolledMovementOutDto() { HasEnrolledMovement = output.Values.FirstOrDefault() });

                    // Plain SetSuccess is used here, while the empty case passes an explicit
                    // NotFound code.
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
