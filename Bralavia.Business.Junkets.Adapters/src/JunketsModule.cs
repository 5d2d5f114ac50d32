using System;
using System.IO;
using System.Linq;
using Bralavia.Business.Junkets.Adapters.Controllers;
using Bralavia.Business.Junkets.Adapters.Repositories;
using Bralavia.Business.Junkets.UseCases.Interactors.Helpers;
using Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers;
using Bralavia.Core.Infrastructure.DataAccess;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Helpers;
using Bralavia.Core.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Bralavia.Business.Junkets.Adapters
{
    /// <summary>
    /// Joins the module: registers every repository under its interface, every interactor under the
    /// IInteractor/IInteractorAction types its callers ask for and every controller under its interface,
    /// and hands the container to AppHelper, through which JunketsControllersManager resolves.
    /// </summary>
    public static class JunketsModule
    {
        public static IServiceProvider Register(string connectionString)
        {
            var services = new ServiceCollection();
            services.AddSingleton<IUnitOfWorkFactory>(new UnitOfWorkFactory(connectionString));

            Type[] contracts = { typeof(IInteractor<,>), typeof(IInteractor<>), typeof(IInteractorAction<>) };
            var interactors = typeof(GenerateUniqueCodeInteractor).Assembly.GetTypes()
                // UpdateFlyerDataInteractor takes the same request as UpdateJunketsAndFlagsInteractor, the one registered for it.
                .Where(type => type.IsClass && !type.IsAbstract && type != typeof(UpdateFlyerDataInteractor));
            foreach (Type type in interactors)
            {
                foreach (Type contract in type.GetInterfaces().Where(i => i.IsGenericType && contracts.Contains(i.GetGenericTypeDefinition())))
                {
                    services.AddTransient(contract, type);
                }
            }

            foreach (Type type in typeof(JunketsRepository).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsNested
                && (t.Namespace == typeof(JunketsRepository).Namespace || t.Namespace == typeof(JunketsController).Namespace)))
            {
                services.AddTransient(type.GetInterface("I" + type.Name), type);
            }

            return AppHelper.ServiceProvider = services.BuildServiceProvider();
        }

        /// <summary>Makes a new database: the host's tables the module reads, then the module's own.</summary>
        public static void CreateDatabase(string connectionString)
        {
            using var stream = typeof(JunketsModule).Assembly.GetManifestResourceStream("JunketsSchema.sql");
            UnitOfWorkFactory.CreateDatabase(connectionString, new StreamReader(stream).ReadToEnd());
        }
    }
}
