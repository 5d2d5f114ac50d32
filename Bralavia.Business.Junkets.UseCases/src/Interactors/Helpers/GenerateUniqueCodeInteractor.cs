/*
 * Produces a flyer code of a requested total length by wrapping a random middle part in the
 * request's prefix and suffix, then repeating until the existence check reports the code as free.
 * The middle length is Lenght minus the prefix and suffix lengths. For example, Lenght 10 with a
 * two-character prefix and a one-character suffix asks for 7 random characters. Prefix and Sufix
 * must be non-null because their Length is read. Work runs inside a transaction that is rolled
 * back on the invalid-input exit and committed after success, and the returned code is uppercased.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Core;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Helpers
{
    public class GenerateUniqueCodeInteractor : Interactor<GenerateUniqueCodeInDto, GenerateUniqueCodeOutDto>
    {
        #region Variables

        /// <summary>
        /// Both helper interactors are obtained from the base class through GetInteractor each time
        /// the property is read, rather than being stored in fields here.
        /// </summary>
        private IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto> GenerateCodeCrockfordBase32Interactor => GetInteractor<IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto>>();

        private IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> ExistCodeFlyerInteractor => GetInteractor<IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto>>();

        #endregion

        #region Builder

        /// <summary>
        /// The injected generator and existence-check interactors are passed straight to the base
        /// constructor, which the properties above then use for lookup.
        /// </summary>
        public GenerateUniqueCodeInteractor(IUnitOfWorkFactory unitOfWorkFactory, IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto> generateCodeCrockfordBase32Interactor, IInteractor<ExistCodeFlyerInDto, ExistCodeFlyerOutDto> existCodeFlyerInteractor) : base(unitOfWorkFactory, generateCodeCrockfordBase32Interactor, existCodeFlyerInteractor) { }

        #endregion

        #region Methods

        protected override void OnExecute(GenerateUniqueCodeInDto request, IRequestResultBuilder<GenerateUniqueCodeOutDto> response)
        {
            // Opened before the first lookup. Each exit below either rolls this transaction back
            // or commits it.
            this.BeginTransaction();

            //calculate lenght
            GenerateCodeCrockfordBase32InDto generateCodeCrockfordBase32InDto = new GenerateCodeCrockfordBase32InDto() { Lenght = request.Lenght - request.Prefix.Length - request.Sufix.Length };

            // generate code crockford base 32
            IRequestResult<GenerateCodeCrockfordBase32OutDto> generateCodeCrockfordBase32Result = GenerateCodeCrockfordBase32Interactor.Execute(Context, generateCodeCrockfordBase32InDto);

            //generate code with prefix, code crockford and sufix
            string code = request.Prefix + generateCodeCrockfordBase32Result.Values.First().Code + request.Sufix;

            // check if the code does not exists on db
            ExistCodeFlyerInDto existCodeFlyerInDto = new ExistCodeFlyerInDto() { Code = code};

            IRequestResult<ExistCodeFlyerOutDto> existCodeFlyerResult = ExistCodeFlyerInteractor.Execute(Context, existCodeFlyerInDto);

            
            // if the code already exists
            if(existCodeFlyerResult.Values.First().Exists)
            {
                // With no random middle every draw gives this same taken code.
                if (generateCodeCrockfordBase32InDto.Lenght <= 0)
                {
                    // This path reports InvalidInput and rolls back before returning, so the
                    // transaction is never committed and no code value is added.
                    response.SetError((int)StatusCodeResult.InvalidInput, StatusCodeResult.InvalidInput.ToString());
                    this.RollbackTransaction();
                    return;
                }

                // while exists data
                while (existCodeFlyerResult.Values.First().Exists)
                {
                    // try again (generate new code crockfordbase32)
                    generateCodeCrockfordBase32Result = GenerateCodeCrockfordBase32Interactor.Execute(Context, generateCodeCrockfordBase32InDto);

                    // generate crokford base 32
                    code = request.Prefix + generateCodeCrockfordBase32Result.Values.First().Code + request.Sufix;

                    // The loop has no attempt limit, so it keeps drawing as long as every
                    // candidate of a non-empty middle already exists.
                    existCodeFlyerInDto = new ExistCodeFlyerInDto() { Code = code };

                    // check if exists data
                    existCodeFlyerResult = ExistCodeFlyerInteractor.Execute(Context, existCodeFlyerInDto);
                }
            }
            
            //return new code
            response.AddValue(new GenerateUniqueCodeOutDto() { Code = code.ToUpper() });
            response.SetSuccess();
            // This commit is reached only once a code whose existence check is false has been
            // found and added to the response.
            this.CommitTransaction();
        }

        #endregion
    }
}
