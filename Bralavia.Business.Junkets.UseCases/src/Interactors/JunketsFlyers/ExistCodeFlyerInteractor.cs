/*
 * Checks whether a flyer code exists. It maps the request straight into an ExistCodeFlyerFilter,
 * asks the flyers repository, and returns the boolean as a one-item out DTO inside a transaction.
 * A repository failure becomes a generic error, and the success branch adds exactly one value.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class ExistCodeFlyerInteractor : Interactor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto>
    {
        private readonly IMapper Mapper;
        private IJunketsFlyersRepository _junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();
        public ExistCodeFlyerInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository junketsFlyersRepository)
           : base(unitOfWorkFactory, junketsFlyersRepository)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new JunketsFlyersInteractorProfile());
            }).CreateMapper();
        }
        protected override void OnExecute(ExistCodeFlyerInDto request, IRequestResultBuilder<ExistCodeFlyerOutDto> response)
        {
            BeginTransaction();

            // The filter is built inline from the request; which request fields reach it is
            // decided by the flyers profile loaded in the constructor.
            RepositoryResult<bool> exist =
                _junketsFlyersRepository.ExistCodeFlyer(Mapper.Map<ExistCodeFlyerFilter>(request));

            if (exist.Success)
            {
                // FirstOrDefault on a bool sequence yields false when the repository returns no
                // rows, so an empty result reads as the code not existing rather than as an error.
                response.AddValue(new ExistCodeFlyerOutDto
                {
                    Exists = exist.Values.FirstOrDefault()
                });

                response.SetSuccess();
            }
            else
            {
                // A repository failure maps to the generic Error status with its name as the
                // message, and no value is added.
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            CommitTransaction();
        }
    }
}
