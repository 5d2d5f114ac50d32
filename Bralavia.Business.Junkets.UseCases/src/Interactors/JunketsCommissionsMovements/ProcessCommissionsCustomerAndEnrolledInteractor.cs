/*
 * Works out which commission types apply to an account and stores them as movements, all inside
 * one transaction. A first flyer earns Enrollment, plus CollectionCommission when the nested check
 * says the account was created in an active junket. Any request earns AdditionalVisitCommission
 * when the visit check reports no visit. The chosen types are collected as placeholder
 * JunketsCommissions and handed, once mapped, to the add-movements interactor. Each nested
 * interactor runs with this interactor's Context, and any nested failure sets
 * ERROR_TO_PERFORM_ACTION, rolls back and returns at once.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissionsMovements.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Database;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissionsMovements
{
    using JunketsCommissions = Bralavia.Business.Junkets.Domain.Entities.JunketsCommissions;

    /// <summary>
    /// Class ProcessCommissionsCustomerAndEnrolledInteractor.
    /// </summary>
    /// <seealso cref="Interactor{In, Out}"/>
    public class ProcessCommissionsCustomerAndEnrolledInteractor : Interactor<ProcessCommissionsCustomerAndEnrolledInDto, ProcessCommissionsCustomerAndEnrolledOutDto>
    {
        /// <summary>
        /// The is account created in junket active interactor
        /// </summary>
        private IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto> _isAccountCreatedInJunketActiveInteractor => GetInteractor<IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto>>();
        /// <summary>
        /// The has visits interactor
        /// </summary>
        private IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto> _hasVisitsTodayInteractor => GetInteractor<IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto>>();
        /// <summary>
        /// The add junkets comissions movements data interactor
        /// </summary>
        private IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto> _addJunketsComissionsMovementsDataInteractor => GetInteractor<IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto>>();
        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessCommissionsCustomerAndEnrolledInteractor"/> class.
        /// </summary>
        /// <param name="unitOfWorkFactory">The unit of work factory.</param>
        /// <param name="isAccountCreatedInJunketActiveInteractor">The is account created in junket active interactor.</param>
        /// <param name="hasVisitsTodayInteractor">The has visits today interactor.</param>
        /// <param name="addJunketsComissionsMovementsDataInteractor">The add junkets comissions movements data interactor.</param>
        public ProcessCommissionsCustomerAndEnrolledInteractor(IUnitOfWorkFactory unitOfWorkFactory, 
                                                               IInteractor<IsAccountCreatedInJunketActiveInDto, IsAccountCreatedInJunketActiveOutDto> isAccountCreatedInJunketActiveInteractor,
                                                               IInteractor<HasVisitsTodayInDto, HasVisitsTodayOutDto> hasVisitsTodayInteractor,
                                                               IInteractor<AddJunketsComissionsMovementsDataInDto, AddJunketsComissionsMovementsDataOutDto> addJunketsComissionsMovementsDataInteractor) : base(unitOfWorkFactory, isAccountCreatedInJunketActiveInteractor, hasVisitsTodayInteractor, addJunketsComissionsMovementsDataInteractor)
        {
            // Used only at the end, to turn the collected JunketsCommissions list into the
            // comissions in-DTOs that the add interactor expects.
            _mapper = new MapperConfiguration(cfg => cfg.AddProfile<JunketsCommissionsMovementsInteractorProfile>())
                                .CreateMapper();
        }

        /// <summary>
        /// Called when [execute].
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        protected override void OnExecute(ProcessCommissionsCustomerAndEnrolledInDto request, IRequestResultBuilder<ProcessCommissionsCustomerAndEnrolledOutDto> response)
        {
            // At most three entries end up here, one per commission type, in the order Enrollment,
            // CollectionCommission, AdditionalVisitCommission.
            var junketsCommissions = new List<JunketsCommissions>();

            // Opened before any nested call, so every failure path below has a transaction to roll
            // back.
            BeginTransaction();

            if (request.FirstFlyer)
            {
                // Placeholder entry: Id is -1 and both values are zero, Type selects the
                // commission, and Creation and Update both take WGDB.Now.
                junketsCommissions.Add(new JunketsCommissions { Id = -1, Type = (int)CommissionsType.Enrollment, FixedValue = 0, VariableValue = 0, Creation = WGDB.Now, Update = WGDB.Now });

                // AccountId is nullable and is read with .Value, so a request without it throws
                // InvalidOperationException here, or at the visit check when FirstFlyer is false.
                var isAccountCreatedInJunketActiveInDto = new IsAccountCreatedInJunketActiveInDto() { AccountId = request.AccountId.Value, JunketId = request.JunketId };
                // Only this result's Success flag decides the error path; its values are examined
                // afterwards.
                var isAccountCreatedInJunketActiveResult = _isAccountCreatedInJunketActiveInteractor.Execute(Context, isAccountCreatedInJunketActiveInDto);
                if (!isAccountCreatedInJunketActiveResult.Success)
                {
                    response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
                    RollbackTransaction();
                    return;
                }

                // The Any() check stops FirstOrDefault from yielding null on an empty result; an
                // empty result adds no collection commission.
                if (isAccountCreatedInJunketActiveResult.Values.Any() && isAccountCreatedInJunketActiveResult.Values.FirstOrDefault().IsAccountCreatedInJunketActive)
                {
                    junketsCommissions.Add(new JunketsCommissions { Id = -1, Type = (int)CommissionsType.CollectionCommission, FixedValue = 0, VariableValue = 0, Creation = WGDB.Now, Update = WGDB.Now });
                }
            }

            // The date passed is one day before WGDB.Now, not WGDB.Now itself.
            var hasVisitTodayInDto = new HasVisitsTodayInDto { AccountId = request.AccountId.Value, VisitDate = WGDB.Now.AddDays(-1) };
            var hasVisitTodayResult = _hasVisitsTodayInteractor.Execute(Context, hasVisitTodayInDto);
            if (!hasVisitTodayResult.Success)
            {
                response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
                RollbackTransaction();
                return;
            }

            // Mind the negation: the commission is added only when a value is present and it
            // reports no visit. An empty result adds nothing.
            if (hasVisitTodayResult.Values.Any() && !hasVisitTodayResult.Values.FirstOrDefault().HasVisit)
            {
                junketsCommissions.Add(new JunketsCommissions { Id = -1, Type = (int)CommissionsType.AdditionalVisitCommission, FixedValue = 0, VariableValue = 0, Creation = WGDB.Now, Update = WGDB.Now });
            }

            // When no commission applies, nothing is stored and the request still succeeds.
            if (junketsCommissions.Any())
            {
                // Example: a first flyer created in an active junket with no visit sends three
                // comissions. A non-first flyer who has a visit reaches the check above with an
                // empty list and skips this block.
                var addJunketsComissionsMovementsDataInDto = new AddJunketsComissionsMovementsDataInDto 
                                                                 { AccountId = request.AccountId.Value, 
                                                                   FlyerId = request.FlyerId, 
                                                                   OperationId = request.OperationId, 
                                                                   Comissions = _mapper.Map<IEnumerable<AddJunketsComissionsMovementsDataComissionsInDto>>(junketsCommissions)};

                // A failure here rolls back the same transaction that was opened at the start.
                var result = _addJunketsComissionsMovementsDataInteractor.Execute(Context, addJunketsComissionsMovementsDataInDto);
                if (!result.Success)
                {
                    response.SetError((int)StatusCodeResult.ERROR_TO_PERFORM_ACTION, StatusCodeResult.ERROR_TO_PERFORM_ACTION.ToString());
                    RollbackTransaction();
                    return;
                }
            }

            // Reached only when every nested call succeeded or the list was empty; success is set
            // before the commit.
            response.SetSuccess();
            CommitTransaction();
        }
    }
}
