/*
 * Gives static access to each controller interface of the junkets module by calling
 * AppHelper.ResolveController whenever a property is read. Nothing is cached in this class,
 * because every property is expression-bodied and calls the resolver again on each read. Whether
 * repeated reads return the same instance therefore depends on the resolver, so a caller that
 * needs one instance across several calls can keep the returned reference.
 */
using JetBrains.Annotations;

using Bralavia.Core.Infrastructure.Helpers;

namespace Bralavia.Business.Junkets.Interfaces.Controllers;

[PublicAPI]
public static class JunketsControllersManager
{
    public static IJunketsController JunketsController => AppHelper.ResolveController<IJunketsController>();

    public static IJunketsCommissionsController JunketsCommissionsController =>
        AppHelper.ResolveController<IJunketsCommissionsController>();

    public static IJunketsCommissionsMovementsController JunketsCommissionsMovementsController =>
        AppHelper.ResolveController<IJunketsCommissionsMovementsController>();

    public static IJunketsCommissionsPendingController JunketsCommissionsPendingController =>
        AppHelper.ResolveController<IJunketsCommissionsPendingController>();

    public static IJunketsFlyersController JunketsFlyersController => AppHelper.ResolveController<IJunketsFlyersController>();

    public static IJunketsFlyersFlagsController JunketsFlyersFlagsController =>
        AppHelper.ResolveController<IJunketsFlyersFlagsController>();

    public static IJunketsRepresentativesController JunketsRepresentativesController =>
        AppHelper.ResolveController<IJunketsRepresentativesController>();

    /// <summary>
    /// Resolves the controller that exposes GenerateCodeCrockfordBase32.
    /// </summary>
    public static IHelpersController HelpersController => AppHelper.ResolveController<IHelpersController>();

    public static IProcessesController ProcessesController => AppHelper.ResolveController<IProcessesController>();
}
