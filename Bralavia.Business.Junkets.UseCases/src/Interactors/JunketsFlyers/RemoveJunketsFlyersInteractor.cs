/*
 * Deletes one flyer. The request is mapped to a flyer entity and passed to the repository Delete
 * inside a transaction. Failure rolls back and sets the generic error code. Success commits and
 * reports plain success; no value is returned because this is an action interactor.
 */
using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class RemoveJunketsFlyersInteractor : InteractorAction<RemoveJunketsFlyersInDto>
    {
        /// <summary>
        /// Built from the flyer mapping profile, the same profile the add and update interactors
        /// use.
        /// </summary>
        private readonly IMapper Mapper;
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();

        public RemoveJunketsFlyersInteractor(IUnitOfWorkFactory unitOfWorkFactory,
                                            IJunketsFlyersRepository entityRepository)
                                    : base(unitOfWorkFactory, entityRepository)
        {
            Mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsFlyersInteractorProfile>()).CreateMapper();
        }

        protected override void OnExecute(RemoveJunketsFlyersInDto request, IRequestResultBuilder response)
        {
            BeginTransaction();

            // The whole entity produced by the mapping goes to Delete, so the mapping must supply
            // whatever fields the repository uses to find the row.
            var junketFlyers = Mapper.Map<Bralavia.Business.Junkets.Domain.Entities.JunketsFlyers>(request);
            var afterDelete = _junketsFlyersRepository.Delete(junketFlyers);

            // Failure rolls back and returns before the commit below.
            if(!afterDelete.Success)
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
