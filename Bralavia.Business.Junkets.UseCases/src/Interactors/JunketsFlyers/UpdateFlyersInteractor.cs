/*
 * Updates one flyer. The request is mapped to a flyer entity and passed to the repository Update
 * inside a transaction. Failure rolls back and sets the generic error code; success commits and
 * reports success with no value. UpdateFlyerDataInteractor can call this as its first step through
 * the update action interface.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class UpdateFlyersInteractor : InteractorAction<UpdateJunketsFlyersInDto>
    {
        private readonly IMapper Mapper;
        /// <summary>
        /// Fetched through GetRepository on each read rather than stored.
        /// </summary>
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();

        public UpdateFlyersInteractor(IUnitOfWorkFactory unitOfWorkFactory,
                                            IJunketsFlyersRepository entityRepository)
                                    : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(UpdateJunketsFlyersInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();

            // The whole mapped entity is passed to Update, so fields the request leaves unset
            // reach the repository as their mapped defaults.
            var junketFlyers = Mapper.Map<Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers>(request);
            var afterUpdate = _junketsFlyersRepository.Update(junketFlyers);

            // Failure rolls back and returns before the commit.
            if (!afterUpdate.Success)
            {
                RollbackTransaction();
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                return;
            }

            CommitTransaction();
            response.SetSuccess();
        }
    }
}
