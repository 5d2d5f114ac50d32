// Stand-in for small platform pieces the module calls: logging levels (Bralavia.Core.Adapters.Enums),
// controller resolution (Bralavia.Core.Infrastructure.Helpers), the database clock (Bralavia.Database)
// and host constants (Bralavia.Constants.Legacy).
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Bralavia.Core.Adapters.Enums
{
    public static class LoggerEnums
    {
        public enum LogLevel
        {
            Error,
            ERROR = Error
        }
    }
}

namespace Bralavia.Core.Infrastructure.Helpers
{
    public static class AppHelper
    {
        /// <summary>The container that the module's registration hands over.</summary>
        public static IServiceProvider ServiceProvider { get; set; }

        public static T ResolveController<T>() => ServiceProvider.GetRequiredService<T>();
    }
}

namespace Bralavia.Database
{
    public static class WGDB
    {
        /// <summary>The database clock: GETDATE() in SQL reads the same clock.</summary>
        public static DateTime Now => DateTime.Now;
    }
}

namespace Bralavia.Constants.Legacy
{
    public static class AccountFlags
    {
        public enum RelatedTypes
        {
            JUNKETS_FLYER = 1
        }
    }

    public enum ACCOUNT_FLAG_STATUS
    {
        CANCELED = 2
    }
}
