/*
 * Checks that, once a fresh database module is registered, the helpers controller returns one code
 * of the asked length made only of Alphabet's characters, and that a zero length succeeds with an
 * empty code.
 */
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Xunit;

namespace Bralavia.Business.Junkets.Tests
{
    public class HelpersTests
    {
        private const string Alphabet = "0123456789ABCDEFLJKMNPQRTUVWXYZ";

        [Fact]
        public void GenerateCodeCrockfordBase32_gives_the_asked_length_from_the_alphabet()
        {
            // Constructing Module creates and registers a fresh database, which must happen before
            // the static controller manager is used.
            new Module();
            var generate = JunketsControllersManager.HelpersController.GenerateCodeCrockfordBase32;

            string code = generate.Execute(new GenerateCodeCrockfordBase32InDto { Lenght = 12 }).Values.Single().Code;
            var empty = generate.Execute(new GenerateCodeCrockfordBase32InDto { Lenght = 0 });

            Assert.Equal(12, code.Length);
            Assert.All(code, c => Assert.Contains(c, Alphabet));
            Assert.True(empty.Success);
            Assert.Equal("", empty.Values.Single().Code);
        }
    }
}
