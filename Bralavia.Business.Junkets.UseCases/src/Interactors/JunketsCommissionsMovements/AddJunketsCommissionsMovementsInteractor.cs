using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    /// <summary>
    /// Class AddJunketsCommissionsMovementsInteractor.
    /// </summary>
    /// <seealso cref="InteractorAction{In}"/>
    public class AddJunketsCommissionsMovementsInteractor : InteractorAction<IEnumerable<AddJunketsCommissionsMovementsInDto>>
    {
        /// <summary>
        /// Gets the junkets commissions movements repository.
        /// </summary>
        /// <value>The junkets commissions movements repository.</value>
        private IJunketsCommissionsMovementsRepository _junketsCommissionsMovementsRepository => GetRepository<IJunketsCommissionsMovementsRepository>();
        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddJunketsCommissionsMovementsInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="entityRepository">The entity repository.</param>
        public AddJunketsCommissionsMovementsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsMovementsRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            _mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                                    .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(IEnumerable<AddJunketsCommissionsMovementsInDto> request, IRequestResultBuilder response)
        {
            // An empty batch counts as success and returns before a transaction is opened, so
            // nothing is written.
            if (!request.Any())
            {
                response.SetSuccess();
                return;
            }

            BeginTransaction();

            // The whole batch is mapped and sent to the repository in one Add call, so it is
            // stored or rejected as a single unit.
            var entity = _mapper.Map<IEnumerable<Domain.Entities.JunketsCommissionsMovements>>(request);

            // The commit comes before success is set, so the response turns successful only after
            // the data is committed.
            if (_junketsCommissionsMovementsRepository.Add(entity).Success)
            {
                CommitTransaction();
                response.SetSuccess();
            }
            else
            {
                // The rollback covers the entire batch, so a failed add leaves no part of the
                // request stored.
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
            }
        }
    }
}
