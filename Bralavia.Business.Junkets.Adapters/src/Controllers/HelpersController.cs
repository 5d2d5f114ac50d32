/*
 * Holds the one helper interactor for generating a Crockford Base32 code and exposes it through a
 * read-only property, so callers reach the use case through this controller.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class HelpersController : IHelpersController
    {
        public IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto> GenerateCodeCrockfordBase32 { get; }

        public HelpersController(IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto> generateCodeCrockfordBase32)
        {
            // A null argument throws ArgumentNullException here, so a constructed controller never
            // exposes a null property.
            GenerateCodeCrockfordBase32 = generateCodeCrockfordBase32 ?? throw new ArgumentNullException(nameof(generateCodeCrockfordBase32));
        }
    }
}
