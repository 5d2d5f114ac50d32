/*
 * Adds two flyer-keyed operations to the generic read and write repository for flyer flags: one
 * fetches the flags of a flyer id and one deletes the flags linked to it.
 */
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Represents the Junkets Flyers Flags Repository
/// </summary>
public interface IJunketsFlyersFlagsRepository : IWriteRepository<JunketsFlyersFlags>, IReadRepository<JunketsFlyersFlags>
{
    RepositoryResult<JunketsFlyersFlags> GetFlagsByFlyerId(long flyerId);
    RepositoryResult DeleteFlagsLinkedFlyer(long flyerId);
}
