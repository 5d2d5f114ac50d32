/*
 * Creates one representative record. The request is mapped to a JunketsRepresentatives entity and
 * passed to the repository's Add between BeginTransaction and either CommitTransaction or
 * RollbackTransaction, chosen by the result's Success flag. On success the response carries only
 * the entity's Id. On failure it carries the RecordNotFound code and that code's name as text.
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
    public class AddJunketsRepresentativesInteractor : Interactor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto>
    {
        /// <summary>
        /// Each instance builds its own mapper from JunketsRepresentativesInteractorProfile alone,
        /// so every Map call below needs a matching map in that profile.
        /// </summary>
        private readonly IMapper Mapper;
        /// <summary>
        /// Because this property is expression-bodied, GetRepository is called again on each access
        /// instead of once in the constructor.
        /// </summary>
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public AddJunketsRepresentativesInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(AddJunketsRepresentativesInDto request, IRequestResultBuilder<AddJunketsRepresentativesOutDto> response)
        {
            BeginTransaction();

            var entity = Mapper.Map<Domain.Entities.JunketsRepresentatives>(request);
            var queryResult = _junketsRepresentativesRepository.Add(entity);

            if (queryResult.Success)
            {
                // The commit comes before the response is filled. Id is read from the entity after
                // Add has returned, so it is whatever value Add left on the entity.
                CommitTransaction();

                response.AddValue(new AddJunketsRepresentativesOutDto()
                {
                    Id = entity.Id,
                });
                response.SetSuccess();
            }
            else
            {
                // On failure the transaction is rolled back and no value is added, so the caller
                // receives only the status code and its name.
                RollbackTransaction();
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());
            }
        }
    }
}
