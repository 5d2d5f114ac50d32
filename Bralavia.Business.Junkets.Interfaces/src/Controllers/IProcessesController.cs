using JetBrains.Annotations;

using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

/// <summary>
/// Processes that apply a junket to an account.
/// </summary>
[PublicAPI]
public interface IProcessesController
{
    [PublicAPI] IInteractor<ProcessJunketToAccountInDto, ProcessJunketToAccountOutDto> ProcessJunketToAccountInteractor { get; }
}
