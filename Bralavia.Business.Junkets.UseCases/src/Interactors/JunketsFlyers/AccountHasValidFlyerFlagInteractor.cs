/*
 * Answers whether an account holds a valid flyer flag. It maps the request into a repository
 * filter and passes the repository's boolean result back as a single out DTO. The work runs
 * between BeginTransaction and CommitTransaction. A failed repository call becomes a generic error
 * code on the response.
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
    public class AccountHasValidFlyerFlagInteractor : Interactor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto>
    {
        private readonly IMapper mapper;
        /// <summary>
        /// Resolved through the base class's GetRepository on every access rather than kept in a
        /// field; the constructor hands the injected repository to the base.
        /// </summary>
        private IJunketsFlyersRepository junketsFlyersRepository => GetRepository<IJunketsFlyersRepository>();
        public AccountHasValidFlyerFlagInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersRepository entityRepository) : base(unitOfWorkFactory, entityRepository)
        {
            // Each instance builds its own mapper from the flyers profile, which supplies the
            // request-to-filter map used in OnExecute.
            mapper = new MapperConfiguration(cfg => cfg.AddProfile(new JunketsFlyersInteractorProfile())).CreateMapper();
        }
        protected override void OnExecute(AccountHasValidFlyerFlagInDto request, IRequestResultBuilder<AccountHasValidFlyerFlagOutDto> response)
        {
            BeginTransaction();

            AccountHasValidFlyerFlagFilter accountHasValidFlyerFlagFilter
                = mapper.Map<AccountHasValidFlyerFlagFilter>(request);

            RepositoryResult<bool> flag =
                junketsFlyersRepository.AccountHasValidFlyerFlag(accountHasValidFlyerFlagFilter);

            if (flag.Success)
            {
                if (flag.Values.Any())
                {
                    // The repository returns its answer as a sequence of booleans, and only the
                    // first element becomes HasFlag.
                    response.AddValue(new AccountHasValidFlyerFlagOutDto
                    {
                        HasFlag = flag.Values.FirstOrDefault()
                    });
                    response.SetSuccess();
                }
            }
            else
            {
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
            }

            CommitTransaction();
        }
    }
}
