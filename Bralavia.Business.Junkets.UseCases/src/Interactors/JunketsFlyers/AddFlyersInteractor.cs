/*
 * Creates one flyer record. The request is mapped to a flyer entity and added through the flyer
 * repository inside a transaction, and the new Id is returned in the output DTO. If the add fails,
 * the transaction is rolled back and the generic error code is set, with no value added.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Business.Junkets.UseCases.Mappers;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class AddFlyersInteractor : Interactor<AddFlyersInDto, AddFlyersOutDto>
    {
        /// <summary>
        /// Built once per instance from the flyer mapping profile and used only to turn the request
        /// into a domain entity.
        /// </summary>
        private readonly IMapper Mapper;

        /// <summary>
        /// An expression-bodied property, so the repository is fetched through GetRepository each
        /// time it is read rather than held in a field.
        /// </summary>
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();

        public AddFlyersInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository entityRepository)
            : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(AddFlyersInDto request, IRequestResultBuilder<AddFlyersOutDto> response)
        {
            BeginTransaction();

            var junketsFlyers = Mapper.Map<Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers>(request);
            var afterCreate = _junketsFlyersRepository.Add(junketsFlyers);

            // On failure the method returns before the commit below, so the rollback is the only
            // way this path ends the transaction.
            if (!afterCreate.Success)
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                return;
            }

            CommitTransaction();
            // Id is read from the same entity object that was passed to Add, after the commit.
            var result = new AddFlyersOutDto
            {
                Id = junketsFlyers.Id
            };

            response.AddValue(result);
            response.SetSuccess();
        }
    }
}
