/*
 * Deletes a representative. The request is mapped to a JunketsRepresentatives entity and passed to
 * the repository's Delete inside a transaction. Success commits and reports success with no value,
 * since the base is generic only in the input type. Failure rolls back and reports RecordNotFound.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class RemoveJunketsRepresentativesInteractor : InteractorAction<RemoveJunketsRepresentativesInDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public RemoveJunketsRepresentativesInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(RemoveJunketsRepresentativesInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();

            // The entity given to Delete carries only the fields the profile maps from
            // RemoveJunketsRepresentativesInDto. Any other field keeps its default.
            var queryResult = _junketsRepresentativesRepository.Delete(Mapper.Map<Domain.Entities.JunketsRepresentatives>(request));

            if (queryResult.Success)
            {
                // The commit happens before SetSuccess, so success is reported only after the
                // delete has been committed.
                CommitTransaction();
                response.SetSuccess();
            }
            else
            {
                // On failure the transaction is rolled back before the error code is set.
                RollbackTransaction();
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }
        }
    }
}
