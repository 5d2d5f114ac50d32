/*
 * Works out the status of a flyer code for an account by composing three other interactors under
 * the current Context. It first looks up the flyer for the code within the requested date range
 * and flag type; when one is found, it copies that flyer's data into the result and clears
 * FirstFlyer. It then asks whether the account already holds a valid flag, and marks the result
 * Claimed if so. Only when no flyer was found for the period does it check whether the code exists
 * with IsActiveJunket false, and it marks the result Expired if it does. Because that check runs
 * last, Expired takes precedence over Claimed.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Common;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class GetJunketFlyerDataInteractor : Interactor<GetJunketFlyerDataInDto, GetJunketFlyerDataOutDto>
    {
        private IMapper mapper;
        /// <summary>
        /// Child interactors are resolved through GetInteractor on each access; the constructor
        /// passes the injected instances to the base.
        /// </summary>
        private IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> getJunketFlyerByJunketCodeInteractor => GetInteractor<IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto>>();
        private IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> existCodeFlyerInteractor => GetInteractor<IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto>>();
        private IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto> accountHasValidFlyerFlagInteractor => GetInteractor<IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto>>();
        public GetJunketFlyerDataInteractor(IUnitOfWorkFactory unitOfWorkFactory, IInteractor<GetJunketFlyerByJunketCodeInDto, GetJunketFlyerByJunketCodeOutDto> getJunketFlyerByJunketCodeInteractor,
                        IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> existCodeFlyerInteractor,
                        IInteractor<AccountHasValidFlyerFlagInDto, AccountHasValidFlyerFlagOutDto> accountHasValidFlyerFlagInteractor)
            : base(unitOfWorkFactory, getJunketFlyerByJunketCodeInteractor, existCodeFlyerInteractor, accountHasValidFlyerFlagInteractor)
        {
            mapper = new MapperConfiguration(cfg => cfg.AddProfile(new JunketsFlyersInteractorProfile())).CreateMapper();
        }
        protected override void OnExecute(GetJunketFlyerDataInDto request, IRequestResultBuilder<GetJunketFlyerDataOutDto> response)
        {
            BeginTransaction();
            // FlyerCode and AccountId come straight from the request, so they are present even
            // when no flyer is found and nothing else is mapped in.
            GetJunketFlyerDataOutDto junketFlyer = new GetJunketFlyerDataOutDto() { FlyerCode = request.FlyerCode, AccountId = request.AccountId };
            
            #region existJunketFlyer

            // The request's FlagType is passed on as the lookup's FlyerType, alongside the code
            // and the DateFrom/DateTo window.
            GetJunketFlyerByJunketCodeInDto flyerJunketRequest = new GetJunketFlyerByJunketCodeInDto() { Code = request.FlyerCode, DateFrom = request.DateFrom, DateTo = request.DateTo, FlyerType = request.FlagType };
            // Every child call receives this interactor's Context.
            var getJunketFlyerByJunketCodeResponse = getJunketFlyerByJunketCodeInteractor.Execute(Context, flyerJunketRequest);
            if (!getJunketFlyerByJunketCodeResponse.Success)
            {
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                return;
            }
            if(getJunketFlyerByJunketCodeResponse.Values.Any())
            {              
                // Mapping into the existing instance fills it in place, so any fields the profile
                // leaves unmapped keep the values set above.
                mapper.Map(getJunketFlyerByJunketCodeResponse.Values.FirstOrDefault(), junketFlyer);
                junketFlyer.FirstFlyer = false;
            }

            var accountHasValidFlyerFlagTemplate = mapper.Map<AccountHasValidFlyerFlagInDto>(request);
            // AddCurrent is forced to false after mapping, overriding whatever the profile copied
            // from the request.
            accountHasValidFlyerFlagTemplate.AddCurrent = false;
            var resultAccountHasValidFlyerFlag = accountHasValidFlyerFlagInteractor.Execute(Context, accountHasValidFlyerFlagTemplate);
            if (!resultAccountHasValidFlyerFlag.Success)
            {
                response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                return;
            }
            else if (resultAccountHasValidFlyerFlag.Values.FirstOrDefault().HasFlag)
            {
                junketFlyer.Status = FlyerStatus.Claimed;
            }
            #endregion

            // The expiry check runs when the code lookup found no flyer for the period (NotFound).
            if (!getJunketFlyerByJunketCodeResponse.Values.Any())
            {
                // The existence check uses the bare code with IsActiveJunket set to false. If that
                // code exists, the result becomes Expired even if it was marked Claimed above.
                ExistCodeFlyerInDto flyerExistCodeRequest = new ExistCodeFlyerInDto() { Code = request.FlyerCode, IsActiveJunket = false };
                var existCodeFlyerResponse = existCodeFlyerInteractor.Execute(Context, flyerExistCodeRequest);
                if (!existCodeFlyerResponse.Success)
                {
                    response.SetError((long)StatusCodeResult.Error, StatusCodeResult.Error.ToString());
                    return;
                }
                else if (existCodeFlyerResponse.Values.FirstOrDefault().Exists)
                {
                    junketFlyer.Status = FlyerStatus.Expired;
                }
            }

            response.AddValue(junketFlyer);
            response.SetSuccess();
            CommitTransaction();
        }
    }
}
