/*
 * Reports whether an account is enrolled in an active junket. The request is mapped to an
 * IsAccountEnrolledInJunketFilter, and the repository answers with a list of booleans. The first
 * element is wrapped in one IsAccountCreatedInJunketActiveOutDto. The lookup runs inside a
 * Begin/Commit pair, and a repository failure becomes an InvalidInput error with no value added.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class IsAccountCreatedInJunketActiveInteractor : Interactor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto>
    {
        #region Members

        private readonly IMapper Mapper;
        #endregion

        #region Repositories

        /// <summary>
        /// Resolved through GetRepository on each read; the constructor parameter of the same name
        /// is passed to the base constructor and not stored here.
        /// </summary>
        private IJunketsRepository junketsRepository
        {
            get { return GetRepository<IJunketsRepository>(); }
        }
        #endregion

        #region Constructor

        public IsAccountCreatedInJunketActiveInteractor(
            IUnitOfWorkFactory unitOfWorkFactory, 
            IJunketsRepository junketsRepository) :
            base(unitOfWorkFactory, junketsRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsInteractorProfile>()).CreateMapper();
        }

        #endregion

        #region Overrides of Interactor<IsAccountCreatedInJunketActiveInDto,IsAccountCreatedInJunketActiveOutDto>

        /// <inheritdoc/>
        protected override void OnExecute(IsAccountCreatedInJunketActiveInDto request, IRequestResultBuilder<IsAccountCreatedInJunketActiveOutDto> response)
        {
            #region Inicio Transacción
            BeginTransaction(); 
            #endregion

            var result = junketsRepository.IsAccountCreatedInJunketActive(Mapper.Map<IsAccountEnrolledInJunketFilter>(request));
            if (result.Success)
            {
                // FirstOrDefault gives false when the repository returns no values, so an empty
                // result reads as not enrolled rather than as an error.
                response.AddValue(new IsAccountCreatedInJunketActiveOutDto() {
                    IsAccountCreatedInJunketActive = result.Values.FirstOrDefault()
                });
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
            }

            // Commits on both branches; the call only reads, so a commit after a failure writes
            // nothing.
            CommitTransaction();
        }
    }
    #endregion
}
