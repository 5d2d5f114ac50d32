/*
 * Looks up flyers by id. The request is mapped to an extended flyer entity that serves as the
 * search criteria, the repository query runs inside a transaction, and any rows found are mapped
 * to output DTOs. Success and failure both end with the same commit.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class GetFlyersByIdInteractor : Interactor<GetJunketsFlyersByIdInDto, GetJunketsFlyersByIdOutDto>
    {
        private readonly IMapper Mapper;
        /// <summary>
        /// Fetched through GetRepository on each read, like the other interactors in this folder.
        /// </summary>
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();

        public GetFlyersByIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(GetJunketsFlyersByIdInDto request, IRequestResultBuilder<GetJunketsFlyersByIdOutDto> response)
        {
            BeginTransaction();

            // The whole request becomes the criteria entity handed to GetJunketFlyerById, not a
            // bare id value.
            var junketsFlyers = Mapper.Map<JunketsFlyersExt>(request);
            var getFlyersResult = _junketsFlyersRepository.GetJunketFlyerById(junketsFlyers);
            if(getFlyersResult.Success)
            {
                // An empty result adds no value but still reports Ok, so callers get success with
                // nothing in it.
                if(getFlyersResult.Values.Any())
                {
                    response.AddValue(Mapper.Map<IEnumerable<GetJunketsFlyersByIdOutDto>>(getFlyersResult.Values));
                }

                response.SetSuccess((int)StatusCodeResult.Ok, StatusCodeResult.Ok.ToString());
            }
            else
            {
                // No value is added on failure; only the generic error code and its name are set.
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            // Reached after either branch, so the transaction is committed even when the query
            // failed.
            CommitTransaction();
        }
    }
}
