/*
 * Lists every representative and takes no input. The repository's GetAll runs inside a
 * transaction, and the returned entities are mapped to output DTOs. Unlike the filtered lookup, an
 * empty result is reported with a NoContent code that is still marked as success. A failed query
 * gives RecordNotFound.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class GetAllJunketsRepresentativesInteractor : Interactor<GetAllJunketsRepresentativesOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsRepresentativesRepository _junketsRepresentativesRepository => GetRepository<IJunketsRepresentativesRepository>();
        public GetAllJunketsRepresentativesInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsRepresentativesRepository junketsRepresentativesRepository) : base(unitOfWorkFactory, junketsRepresentativesRepository)
        {
            Mapper = new MapperConfiguration(cfg => {
                cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(IRequestResultBuilder<GetAllJunketsRepresentativesOutDto> response)
        {
            BeginTransaction();
            var queryResult = _junketsRepresentativesRepository.GetAll();
            if (queryResult.Success)
            {
                // There are three outcomes. Rows present give the mapped values plus plain
                // success. Zero rows give success with the NoContent code and no value. A failed
                // query gives the RecordNotFound error.
                if(queryResult.Values.Any())
                {
                    response.AddValue(Mapper.Map<IEnumerable<GetAllJunketsRepresentativesOutDto>>(queryResult.Values));
                    response.SetSuccess();
                }
                else
                    response.SetSuccess((int)Enums.StatusCodeResult.NoContent, Enums.StatusCodeResult.NoContent.ToString());
            }
            else
                response.SetError((int)Enums.StatusCodeResult.RecordNotFound, Enums.StatusCodeResult.RecordNotFound.ToString());

            // The commit runs after every branch, including the error branch.
            CommitTransaction();
        }
    }
}
