/*
 * Creates a junket representative only when its code is not already taken, by chaining two other
 * interactors under one transaction opened here. The exists check runs first with the request's
 * Code; if it fails or finds a match, the transaction is rolled back and an Error or Duplicated
 * status is returned. Otherwise the request is mapped to the add interactor's input, the
 * transaction is committed, and the first returned Id is passed back. Both child interactors are
 * run with this interactor's Context.
 */
using AutoMapper;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class AddJunketRepresentativesDataInteractor
                : Interactor<
                        AddJunketRepresentativesDataInDto,
                        AddJunketRepresentativesDataOutDto>
    {
        /// <summary>
        /// Built from JunketsRepresentativesInteractorProfile and used only to turn the request
        /// into AddJunketsRepresentativesInDto.
        /// </summary>
        private readonly IMapper Mapper;

        /// <summary>
        /// Both children are resolved through the base class on each access, from the interactors
        /// handed to the base constructor.
        /// </summary>
        private IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto> _existsJunketsRepresentativesInteractor => GetInteractor<IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto>>();
        private IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto> _addJunketsRepresentativesInteractor => GetInteractor<IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto>>();

        public AddJunketRepresentativesDataInteractor(
            IUnitOfWorkFactory unitOfWorkFactory,
            IInteractor<ExistsJunketsRepresentativesInDto, ExistsJunketsRepresentativesOutDto> existsJunketsRepresentativesInteractor,
            IInteractor<AddJunketsRepresentativesInDto, AddJunketsRepresentativesOutDto> addJunketsRepresentativesInteractor
        )
                : base(unitOfWorkFactory, existsJunketsRepresentativesInteractor, addJunketsRepresentativesInteractor)
        {
            Mapper = new MapperConfiguration(
                    cfg =>
                    {
                        cfg.AddProfile<JunketsRepresentativesInteractorProfile>();
                    }
                ).CreateMapper();

        }

        protected override void OnExecute(AddJunketRepresentativesDataInDto request, IRequestResultBuilder<AddJunketRepresentativesDataOutDto> response)
        {
            BeginTransaction();

            // The check runs before any write, so a taken code is rejected before the insert is
            // attempted.
            var existsResult = _existsJunketsRepresentativesInteractor.Execute(Context,
                new ExistsJunketsRepresentativesInDto
                {
                    Code = request.Code
                }
            );

            // A failed check stops the flow, with the child's name appended to the Error message
            // so callers can tell which step failed.
            if (!existsResult.Success)
            {
                response.SetError(
                    (int)StatusCodeResult.Error,
                    StatusCodeResult.Error.ToString() + " in ExistsJunketsRepresentativesInteractor "
                );

                RollbackTransaction();
                return;
            }

            // ExistJunketsRepresentativesInteractor adds one value on success; if Values were
            // empty, First() would throw InvalidOperationException.
            if (existsResult.Values.First().Exists)
            {
                // Duplicated is reported with the code only, without message text.
                response.SetError((int)StatusCodeResult.Duplicated);

                RollbackTransaction();
                return;
            }

            // Request fields reach the add interactor only through the profile's mapping to
            // AddJunketsRepresentativesInDto.
            var addResult = _addJunketsRepresentativesInteractor.Execute(Context,
                Mapper.Map<AddJunketsRepresentativesInDto>(request)
            );

            if (!addResult.Success)
            {
                response.SetError(
                    (int)StatusCodeResult.Error,
                    StatusCodeResult.Error.ToString() + " in AddJunketsRepresentativesInteractor "
                );

                RollbackTransaction();
                return;
            }

            CommitTransaction();

            // If the add step succeeded with no values, FirstOrDefault gives null and reading Id
            // throws NullReferenceException.
            response.AddValue(new AddJunketRepresentativesDataOutDto { Id = addResult.Values.FirstOrDefault().Id });
            response.SetSuccess();
        }
    }
}
