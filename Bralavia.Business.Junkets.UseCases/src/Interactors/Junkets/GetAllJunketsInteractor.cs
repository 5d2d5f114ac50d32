/*
 * Lists every junket and takes no input: OnExecute reads all rows through the repository inside a
 * transaction and maps them to GetAllJunketsOutDto. It separates three outcomes. Rows found give a
 * plain success with the mapped values. No rows give a success carrying the EmptyResponse code and
 * text. A repository failure gives an InvalidInput error.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Domain.Entities;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    /// <summary>
    /// Derives from the Interactor with one type argument, so OnExecute receives only the response
    /// builder and no request.
    /// </summary>
    public class GetAllJunketsInteractor:Interactor<GetAllJunketsOutDto>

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

        public GetAllJunketsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepository entityRepository) :
            base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsInteractorProfile>()).CreateMapper();
        }

        #endregion

        #region Overrides of Interactor<GetAllJunketsOutDto>

        /// <inheritdoc/>
        protected override void OnExecute(IRequestResultBuilder<GetAllJunketsOutDto> response)
        {
            #region Inicio Transacción
            BeginTransaction(); 
            #endregion

            var result = _junketsRepository.GetAll();
            if (result.Success)
            {
                if (result.Values.Any())
                {
                  
                    response.AddValue(Mapper.Map<IEnumerable<GetAllJunketsOutDto>>(result.Values));
                    response.SetSuccess();
                }
                else
                {
                    // An empty table still counts as success, so callers must check the status
                    // code to tell it apart from a result with values; no value is added in this
                    // case.
                    response.SetSuccess((int)StatusCodeResult.EmptyResponse, StatusCodeResult.EmptyResponse.ToString());
                }
            }
            else
            {
                response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
            }
            CommitTransaction();
        }
    } 
    #endregion

}
