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
    /// Returns the flyers of the junket and backs the controller lookup of flyers by junket.
    /// </summary>
    RepositoryResult<JunketsFlyers> GetFlyersToJunket (SetFlyersToJunketFilter model);
    /// <summary>
    /// Returns the flyer with the model's Id, with the name of its promotion.
    /// </summary>
    RepositoryResult<JunketsFlyersExt> GetJunketFlyerById(JunketsFlyersExt model);
    /// <summary>
    /// Returns the flyer with the filter's code, for a junket active in the filter's period.
    /// </summary>
    RepositoryResult<JunketsFlyersExt> GetJunketFlyerByJunketCode(GetJunketFlyerByJunketCodeFilter filter);
    /// <summary>
    /// True when the account holds a valid flyer flag for the filter's period.
    /// </summary>
    RepositoryResult<bool> AccountHasValidFlyerFlag(AccountHasValidFlyerFlagFilter filter);
}
