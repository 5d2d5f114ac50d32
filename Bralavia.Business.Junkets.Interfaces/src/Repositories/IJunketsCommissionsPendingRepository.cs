using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Generic read and write plus block reads of pending commissions.
/// </summary>
public interface IJunketsCommissionsPendingRepository : IWriteRepository<JunketsCommissionsPending>, IReadRepository<JunketsCommissionsPending>
{
    /// <summary>
    /// Returns a block of pending commissions.
    /// </summary>
    RepositoryResult<JunketsCommissionsPending> GetBlockJunketsCommissionsPending();
}
