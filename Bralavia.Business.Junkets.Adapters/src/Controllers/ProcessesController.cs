/*
 * Holds the interactor that processes a junket to an account and exposes it through a read-only
 * property that is set once, in the constructor.
 */
using System;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Processes.Out;
using Bralavia.Core.Interfaces;

namespace Bralavia.Business.Junkets.Adapters.Controllers
{
    public class ProcessesController : IProcessesController
    {
        public IInteractor<ProcessJunketToAccountInDto, ProcessJunketToAccountOutDto> ProcessJunketToAccountInteractor { get; }

        public ProcessesController(IInteractor<ProcessJunketToAccountInDto, ProcessJunketToAccountOutDto> processJunketToAccountInteractor)
        {
            // A null argument throws ArgumentNullException, so the property is never null after
            // construction.
            ProcessJunketToAccountInteractor = processJunketToAccountInteractor ?? throw new ArgumentNullException(nameof(processJunketToAccountInteractor));
        }
    }
}
