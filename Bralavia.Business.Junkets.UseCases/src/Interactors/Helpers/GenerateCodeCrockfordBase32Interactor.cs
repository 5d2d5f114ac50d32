/*
 * Builds a random code of request.Lenght characters taken from a fixed alphabet, using a
 * cryptographic random generator that is created once and disposed after the loop. OnExecute asks
 * NextIndex for one alphabet position per character, appends that character, then returns the
 * finished code as a single value and marks the response successful. No data access happens here;
 * the unit-of-work factory is only passed to the base class.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Core;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Helpers
{
    public class GenerateCodeCrockfordBase32Interactor : Interactor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto>
    {
        #region Builder

        public GenerateCodeCrockfordBase32Interactor(IUnitOfWorkFactory unitOfWorkFactory) : base(unitOfWorkFactory) { }

        #endregion

        #region Methods

        protected override void OnExecute(GenerateCodeCrockfordBase32InDto request, IRequestResultBuilder<GenerateCodeCrockfordBase32OutDto> response)
        {
            StringBuilder code = new StringBuilder();

            string alphabet = "0123456789ABCDEFLJKMNPQRTUVWXYZ";

            char[] characters = alphabet.ToCharArray();

            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                // Runs exactly Lenght times, so a Lenght of zero or less yields an empty code that
                // is still reported as success.
                for (int i = 0; i <= request.Lenght - 1; i++)
                {
                    code.Append(characters[NextIndex(random, characters.Length)]);
                }
            }

            response.AddValue(new GenerateCodeCrockfordBase32OutDto() { Code = code.ToString() });
            response.SetSuccess();
        }

        private static int NextIndex(RandomNumberGenerator random, int max)
        {
            byte[] buffer = new byte[1];
            // Bytes at or above the largest multiple of max are rejected so that every index is
            // equally likely. With this alphabet's 31 characters, 256 % 31 = 8 and the limit is
            // 248. Bytes 248–255 are redrawn, and 0–247 map to each index exactly 8 times.
            int limit = 256 - (256 % max);
            int value;
            do
            {
                random.GetBytes(buffer);
                value = buffer[0];
            }
            while (value >= limit);
            return value % max;
        }

        #endregion
    }
}
