/*
 * Answers whether a junket code already exists by mapping the request to an ExistJunketFilter and
 * asking the junkets repository. On success it returns one ExistsJunketOutDto holding the
 * repository's first boolean value; a repository failure becomes an InvalidInput error.
 * AddJunketDataInteractor runs this check before inserting, and the check wraps its single read in
 * its own Begin/Commit pair.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.Enums;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class ExistJunketInteractor : Interactor<ExistsJunketInDto, ExistsJunketOutDto>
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

        public ExistJunketInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepository entityRepository) :
            base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsInteractorProfile>()).CreateMapper();
        }

        #endregion

        #region Overrides of Interactor<ExistsJunketInDto,ExistsJunketOutDto>

        /// <inheritdoc/>
        protected override void OnExecute(ExistsJunketInDto request, IRequestResultBuilder<ExistsJunketOutDto> response)
        {
            #region Inicio Transacción
            BeginTransaction(); 
            #endregion

            var result = _junketsRepository.ExistJunket(Mapper.Map<Domain.Entities.Filters.Junkets.ExistJunketFilter>(request));
            if (result.Success)
            {
                // FirstOrDefault turns an empty value list into false, so a missing match and a
                // missing row both read as not existing.
                response.AddValue(new ExistsJunketOutDto()
                {
                    Exist = result.Values.FirstOrDefault()
                });
                response.SetSuccess();
            }
            else
            {
                response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
            }

            // Reached on both branches, so the transaction is committed even when the repository
            // reported failure; nothing is written here either way.
            CommitTransaction();
        }
    } 
    #endregion

}
