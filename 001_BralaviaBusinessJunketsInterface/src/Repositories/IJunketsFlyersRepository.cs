using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Represents the Junkets Flyers Repository
/// </summary>
public interface IJunketsFlyersRepository : IWriteRepository<JunketsFlyers>, IReadRepository<JunketsFlyers>
{
    /// <summary>
    /// Backs the controller code-uniqueness check.
    /// </summary>
    RepositoryResult<bool> ExistCodeFlyer(ExistCodeFlyerFilter filter);
    /// <summary>
    /// Despite the Set prefix, it returns flyers and backs the controller lookup of flyers by
    /// junket.
    /// </summary>
    RepositoryResult<JunketsFlyers> SetFlyersToJunket (SetFlyersToJunketFilter model);
}
