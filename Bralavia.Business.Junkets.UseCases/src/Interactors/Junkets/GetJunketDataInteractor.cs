/*
 * Assembles one junket's full record by running four lookup interactors in a fixed order, each
 * keyed by the request's JunketId and each given this interactor's Context inside one transaction.
 * A lookup runs only if the one before it succeeded. The first failure sets an error naming that
 * lookup and stops. When the junket lookup returns rows, the first row becomes the output and the
 * representative, commissions and flyers are mapped onto it. Otherwise the response succeeds with
 * a NoDataFound code and carries no value.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class GetJunketDataInteractor : Interactor<GetJunketDataInDto, GetJunketDataOutDto>
    {
        /// <summary>
        /// Built once per instance in the constructor from JunketsInteractorProfile; it supplies
        /// every DTO mapping that OnExecute performs.
        /// </summary>
        private readonly IMapper Mapper;
        
        /// <summary>
        /// Each of these four properties calls GetInteractor on every access rather than caching
        /// the result; the same four interactor types are the ones passed to the base constructor
        /// below.
        /// </summary>
        private IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto> _junketByIdInteractor
        {
            get { return GetInteractor<IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto>>(); }
        }

        private IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto> _getJunketsCommissionsByJunketIdInteractor
        {
            get { return GetInteractor<IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto>>(); }
        }

        private IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto> _getJunketRepresentativeByJunketIdInteractor
        {
            get { return GetInteractor<IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto>>(); }
        }

        private IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto> _getFlyersToJunketByJunketIdInteractor
        {
            get { return GetInteractor<IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto>>(); }
        }

        /// <summary>
        /// The sub-interactors are forwarded to the base class, not stored in fields; the
        /// properties above fetch them back by interface type.
        /// </summary>
        public GetJunketDataInteractor(IUnitOfWorkFactory unitOfWorkFactory,
                                       IInteractor<GetJunketByIdInDto, GetJunketByIdOutDto> junketByIdInteractor,
                                       IInteractor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto> getJunketsCommissionsByJunketIdInteractor,
                                       IInteractor<GetJunketRepresentativeByJunketIdInDto, GetJunketRepresentativeByJunketIdOutDto> getJunketRepresentativeByJunketIdInteractor,
                                       IInteractor<GetFlyersByJunketIdInDto, GetFlyersByJunketIdOutDto> getFlyersByJunketIdInteractor)
                                       : base(unitOfWorkFactory, junketByIdInteractor, getJunketsCommissionsByJunketIdInteractor, getJunketRepresentativeByJunketIdInteractor, getFlyersByJunketIdInteractor)
        {
            Mapper = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<JunketsInteractorProfile>();
            }).CreateMapper();
        }

        protected override void OnExecute(GetJunketDataInDto request, IRequestResultBuilder<GetJunketDataOutDto> response)
        {
            // The transaction opened here spans all four lookups, and each lookup is handed this
            // interactor's Context.
            BeginTransaction();

            // The junket lookup fills the Id field, while the other three lookups fill a JunketId
            // field with the same request value.
            IRequestResult<GetJunketByIdOutDto> _getJunketByIdResult = _junketByIdInteractor.Execute(Context, new GetJunketByIdInDto
            {
                Id = request.JunketId
            });

            if (!_getJunketByIdResult.Success)
            {
                // The code is the integer value of StatusCodeResult.Error, and the message is the
                // enum member name plus the step, e.g. "Error in GetJunketByIdInteractor".
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetJunketByIdInteractor");
                return;
            }

            // Reached only when the junket lookup succeeded; a successful lookup that returned no
            // rows still continues through all the remaining lookups.
            IRequestResult<GetJunketsCommissionsByJunketIdOutDto> _getJunketsCommissionsByJunketIdResult =
                _getJunketsCommissionsByJunketIdInteractor.Execute(Context, new GetJunketsCommissionsByJunketIdInDto
                {
                    JunketId = request.JunketId
                });

            if (!_getJunketsCommissionsByJunketIdResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetJunketsCommissionsByJunketIdInteractor");
                return;
            }

            IRequestResult<GetJunketRepresentativeByJunketIdOutDto> _getJunketRepresentativeFromJunketByJunketIdResult =
                _getJunketRepresentativeByJunketIdInteractor.Execute(Context, new GetJunketRepresentativeByJunketIdInDto
                {
                    JunketId = request.JunketId
                });

            if (!_getJunketRepresentativeFromJunketByJunketIdResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetJunketRepresentativeByJunketIdInteractor");
                return;
            }

            IRequestResult<GetFlyersByJunketIdOutDto> _getFlyersToJunketByJunketIdResult =
                _getFlyersToJunketByJunketIdInteractor.Execute(Context, new GetFlyersByJunketIdInDto
                {
                    JunketId = request.JunketId
                });

            if (!_getFlyersToJunketByJunketIdResult.Success)
            {
                response.SetError((int)StatusCodeResult.Error, StatusCodeResult.Error.ToString() + " in GetFlyersByJunketIdInteractor");
                return;
            }

            // This default instance is what stays in the variable when the junket lookup returned
            // nothing, but it is never added to the response in that case.
            var _getJunketDataOutDto = new GetJunketDataOutDto();

            // Only the junket result decides found versus not found; empty representative,
            // commission or flyer results do not stop the mapping.
            if (_getJunketByIdResult.Values.Any())
            {
                // If the lookup returned several junket rows, only the first is used and the rest
                // are ignored.
                _getJunketDataOutDto = Mapper.Map<GetJunketDataOutDto>(_getJunketByIdResult.Values.FirstOrDefault());
                // When the representative lookup returned no rows, FirstOrDefault yields null and
                // that null is what the mapper receives.
                _getJunketDataOutDto.Representative = Mapper.Map<GetJunketDataRepresentativeOutDto>(_getJunketRepresentativeFromJunketByJunketIdResult.Values.FirstOrDefault());
                // Whole result collections are mapped here, so a junket with zero commissions or
                // flyers gets an empty sequence rather than a failure.
                _getJunketDataOutDto.Commissions = Mapper.Map<IEnumerable<GetJunketDataCommissionOutDto>>(_getJunketsCommissionsByJunketIdResult.Values);
                _getJunketDataOutDto.Flyers = Mapper.Map<IEnumerable<GetJunketDataFlyersOutDto>>(_getFlyersToJunketByJunketIdResult.Values);

                response.AddValue(_getJunketDataOutDto);

                response.SetSuccess();
            }
            else
            {
                // Not found is reported as a success, so the Success flag alone cannot tell found
                // from not found; the NoDataFound code does.
                response.SetSuccess((int)StatusCodeResult.NoDataFound, StatusCodeResult.NoDataFound.ToString());
            }

            // Reached on both the found path and the NoDataFound path.
            CommitTransaction();
        }
    }
}
