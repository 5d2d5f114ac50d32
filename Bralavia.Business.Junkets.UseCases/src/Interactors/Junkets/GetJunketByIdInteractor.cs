/*
 * Looks up junkets by id: the request is mapped to a Junkets entity used as the lookup key, the
 * matching rows are mapped to output DTOs, and the outcome is reported as success with data,
 * success with NoData, or error. A transaction wraps the read and is committed at the end on every
 * path, including the error path.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class GetJunketByIdInteractor
                : Interactor<
                        GetJunketByIdInDto,
                        GetJunketByIdOutDto>
    {

        private readonly IMapper Mapper;

        private IJunketsRepository _junketsRepository => GetRepository<IJunketsRepository>();

        public GetJunketByIdInteractor(
            IUnitOfWorkFactory unitOfWorkFactory,
            IJunketsRepository entityRepository

        )
                : base(unitOfWorkFactory, entityRepository)
        {
            
            Mapper = new MapperConfiguration(
                    cfg => {
                        cfg.AddProfile<JunketsInteractorProfile>();
                    }
                 ).CreateMapper();

        }

        protected override void OnExecute(GetJunketByIdInDto request, IRequestResultBuilder<GetJunketByIdOutDto> response)
        {
            BeginTransaction();

            // The whole request is mapped to an entity rather than passing a bare id, so GetById
            // receives whatever fields JunketsInteractorProfile copies from the request.
            RepositoryResult<Domain.Entities.Junkets> result = _junketsRepository.GetById(Mapper.Map<Domain.Entities.Junkets>(request));

            // Three outcomes: success with rows adds them; success with no rows still reports
            // success but with the NoData code, so callers can tell an empty lookup from a
            // failure; anything else is an error.
            if (result.Success && result.Values.Any())
            {
                // Every returned row is mapped, so if GetById yields more than one entity each
                // becomes its own output DTO.
                response.AddValue(Mapper.Map<IEnumerable<GetJunketByIdOutDto>>(result.Values));
				response.SetSuccess();
            }
            else if (result.Success)
            {
                response.SetSuccess(
                    (int)StatusCodeResult.NoData,
                    StatusCodeResult.NoData.ToString()
                );
			}
			else
            {
                response.SetError(
                    (int)StatusCodeResult.Error,
                    StatusCodeResult.Error.ToString()
                );
            }

            // Commit rather than rollback runs even after an error; this interactor issues no
            // writes of its own.
            CommitTransaction();
        }
    }
}
