using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Generic read and write plus lookup by junket.
/// </summary>
public interface IJunketsCommissionsRepository : IWriteRepository<JunketsCommissions>, IReadRepository<JunketsCommissions>
{
    /// <summary>
    /// Returns the commissions tied to the junket in the filter.
    /// </summary>
    RepositoryResult<JunketsCommissions> GetByJunketId(GetJunketsCommissionsByJunketIdFilter filter);
    /// <summary>
    /// Returns the commissions of the junket that owns the flyer in the filter.
    /// </summary>
    RepositoryResult<JunketsCommissions> GetCommissionsByFlyerId(GetCommissionsByFlyerIdFilter filter);

}
