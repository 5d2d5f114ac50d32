/*
 * Returns the junkets that match a filter. The request is mapped to a GetAllJunketsFilter and
 * passed to the repository, and the resulting entities are mapped to GetAllJunketsOutDto. The read
 * runs between BeginTransaction and CommitTransaction, and a repository failure is reported as
 * InvalidInput.
 */
using AutoMapper;
using System.Collections.Generic;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class GetAllJunketsByFilterInteractor:Interactor<GetAllJunketsInDto,GetAllJunketsOutDto>

    {
        #region Members

        private readonly IMapper Mapper;
        #endregion


        #region Repositories

        private IJunketsRepository _junketsRepository
        {
            get { return GetRepository<IJunketsRepository>(); }
        }

        #endregion 

        #region Constructor

        public GetAllJunketsByFilterInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepository entityRepository) :
            base(unitOfWorkFactory, entityRepository)
        {
            // Each instance builds its own mapper from JunketsInteractorProfile, which supplies
            // both the filter map and the output map used below.
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsInteractorProfile>()).CreateMapper();
        }

        #endregion

        #region Overrides of Interactor<GetAllJunketsInDto,GetAllJunketsOutDto>

        /// <inheritdoc/>
        protected override void OnExecute(GetAllJunketsInDto request, IRequestResultBuilder<GetAllJunketsOutDto> response)
        {
            #region Inicio Transacción
            BeginTransaction(); 
            #endregion

            var result = _junketsRepository.GetAllJunkets(Mapper.Map<Domain.Entities.Filters.Junkets.GetAllJunketsFilter>(request));
            if (result.Success)
            {
                // The whole mapped sequence is added as one value; unlike GetAllJunketsInteractor,
                // an empty match still ends in plain SetSuccess rather than an EmptyResponse
                // status.
                response.AddValue(Mapper.Map<IEnumerable<GetAllJunketsOutDto>>(result.Values));
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
            }

            // Runs after either branch, so the transaction is closed whether the query succeeded
            // or not.
            CommitTransaction();
        }
    }
    #endregion
}
