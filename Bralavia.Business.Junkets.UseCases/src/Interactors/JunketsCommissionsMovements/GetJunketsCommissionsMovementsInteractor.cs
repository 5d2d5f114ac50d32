/*
 * Reads commission movements for a request. The input DTO is mapped to a domain entity and passed
 * to the repository's GetById, and any rows returned are mapped to output DTOs. A failed lookup
 * sets ERROR_TO_PERFORM_ACTION, a successful lookup with no rows still succeeds but carries
 * NO_DATA_FOUND, and a lookup with rows adds them and succeeds. The transaction opened first is
 * committed after whichever branch runs.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    /// <summary>
    /// Class GetJunketsCommissionsMovementsInteractor.
    /// </summary>
    /// <seealso cref="Interactor{In, Out}"/>
    public class GetJunketsCommissionsMovementsInteractor : Interactor<GetJunketsCommissionsMovementsInDto, GetJunketsCommissionsMovementsOutDto>
    {
        /// <summary>
        /// Gets the junkets commissions movements repository.
        /// </summary>
        /// <value>The junkets commissions movements repository.</value>
        private IJunketsCommissionsMovementsRepository _junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();

        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper Mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetJunketsCommissionsMovementsInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="entityRepository">The entity repository.</param>
        public GetJunketsCommissionsMovementsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsMovementsRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            // Each instance builds its own mapper from
            // JunketsCommissionsMovementsInteractorProfile, which must map the in-DTO to the
            // entity and the entity to the out-DTO for the calls below to work.
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                                    .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(GetJunketsCommissionsMovementsInDto request, IRequestResultBuilder<GetJunketsCommissionsMovementsOutDto> response)
        {
            BeginTransaction();

            // GetById receives the whole mapped entity, not a bare id.
            var entity = Mapper.Map<Domain.Entities.JunketsCommissionsMovements>(request);

            var value = _junketsCommissionsMovementsRepository.GetById(entity);

            if (value.Success)
            {
                if (value.Values.Any())
                {
                    // Values can hold several rows, so they are mapped as a sequence of output
                    // DTOs rather than a single one.
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketsCommissionsMovementsOutDto>>(value.Values));
                    response.SetSuccess();
                }
                else
                {
                    // The caller gets Success here too, so it has to read the status code to tell
                    // "nothing found" from a filled result.
                    response.SetSuccess((int)StatusCodeResult.NO_DATA_FOUND, StatusCodeResult.NO_DATA_FOUND.ToString());
                }
            }
            else
            {
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
            }

            // Commit follows every branch, including the error branch; this method never calls
            // RollbackTransaction.
            CommitTransaction();
        }
    }
}
