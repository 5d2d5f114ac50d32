/*
 * Updates a representative. The request is mapped to a JunketsRepresentatives entity and passed to
 * the repository's UpdateJunketRepresentativeByCode inside a transaction. Success commits and
 * failure rolls back and reports RecordNotFound. No value is added on either path.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class UpdateJunketsRepresentativesInteractor : Interactor<UpdateJunketsRepresentativesInDto, UpdateJunketsRepresentativesOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();

        public UpdateJunketsRepresentativesInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(UpdateJunketsRepresentativesInDto request, IRequestResultBuilder<UpdateJunketsRepresentativesOutDto> response)
        {
            BeginTransaction();

            // The entity holds only the fields the profile maps from
            // UpdateJunketsRepresentativesInDto. Those fields are what the repository call
            // receives.
            var entity = Mapper.Map<Domain.Entities.JunketsRepresentatives>(request);
            var queryResult = _junketsRepresentativesRepository.UpdateJunketRepresentativeByCode(entity);

            if (queryResult.Success)
            {
                // The commit runs before SetSuccess, so success is reported only after the change
                // has been committed.
                CommitTransaction();
                // No output value is added, even though the base declares
                // UpdateJunketsRepresentativesOutDto. Callers receive only the status.
                response.SetSuccess();
            }
            else
            {
                // On failure the rollback runs first, then RecordNotFound is set as the error.
                RollbackTransaction();
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }
        }
    }

}
