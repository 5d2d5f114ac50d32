/*
 * Declares one helper entry point, a property exposing an interactor that takes a requested length
 * and returns a generated code string.
 */
using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Helpers.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public interface IHelpersController
{
    [PublicAPI] IInteractor<GenerateCodeCrockfordBase32InDto, GenerateCodeCrockfordBase32OutDto> GenerateCodeCrockfordBase32 { get; }
}
