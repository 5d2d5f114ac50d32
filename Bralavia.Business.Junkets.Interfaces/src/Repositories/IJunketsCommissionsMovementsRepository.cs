using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Generic read and write plus lookups of commission movements by operation and by account.
/// </summary>
public interface IJunketsCommissionsMovementsRepository : IWriteRepository<JunketsCommissionsMovements>, IReadRepository<JunketsCommissionsMovements>
{
    /// <summary>
    /// Returns the movements of the operation in the filter.
    /// </summary>
    RepositoryResult<JunketsCommissionsMovements> GetJunketComissionsMovementsByOperationId(GetJunketComissionsMovementsByOperationIdFilter filter);
    /// <summary>
    /// True when the account has an Activity movement created after the filter's VisitDate.
    /// </summary>
    RepositoryResult<bool> HasVisitToday(HasVisitsTodayFilter filter);
    /// <summary>
    /// True when the account has an Enrollment movement.
    /// </summary>
    RepositoryResult<bool> HasEnrolledMovement(HasEnrolledMovementFilter filter);
}
