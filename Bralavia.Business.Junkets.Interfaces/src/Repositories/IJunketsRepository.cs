using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Represents the Junkets Repository
/// </summary>
public interface IJunketsRepository : IWriteRepository<Domain.Entities.Junkets>, IReadRepository<Domain.Entities.Junkets>
{
    /// <summary>
    /// Filtered listing, beyond what the generic read repository offers.
    /// </summary>
    RepositoryResult<Domain.Entities.Junkets> GetAllJunkets(GetAllJunketsFilter filter);
    /// <summary>
    /// Existence check returning bool, so no entity is loaded.
    /// </summary>
    RepositoryResult<bool> ExistJunket(ExistJunketFilter filter);
    /// <summary>
    /// True when the account was created after the start of the junket and the junket is active.
    /// </summary>
    RepositoryResult<bool> IsAccountCreatedInJunketActive(IsAccountEnrolledInJunketFilter filter);
}
