/*
 * Extends the generic read and write repository for representatives with access by code and by
 * junket. Checks return RepositoryResult<bool> and lookups return a RepositoryResult of the
 * entity. The update by code returns a plain RepositoryResult with no payload type.
 */
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Repositories;

namespace Bralavia.Business.Junkets.Interfaces.Repositories;

/// <summary>
/// Represents the Repository of entity <seealso cref="JunketsRepresentatives"/>
/// </summary>
public interface IJunketsRepresentativesRepository : IWriteRepository<JunketsRepresentatives>, IReadRepository<JunketsRepresentatives>
{
    RepositoryResult UpdateJunketRepresentativeByCode(JunketsRepresentatives junketRepresentative);
    RepositoryResult<bool> ExistsJunketRepresentative(ExistsJunketsRepresentativesFilter filter);
    RepositoryResult<bool> IsEnabled(IsEnabledFilter filter);
    RepositoryResult<bool> HaveJunketAssociated(HaveJunketAssociatedFilter filter);
    RepositoryResult<JunketsRepresentatives> GetJunketRepresentativeByCode(GetJunketRepresentativeByCodeFilter filter);
    RepositoryResult<JunketsRepresentatives> GetAllJunketsRepresentatives(GetAllJunketsRepresentativesFilter filter);
   
       
     /// <summary>
     /// Takes a filter, as do all the lookups and checks here; only the update by code takes the
     /// entity itself.
     /// </summary>
     RepositoryResult<JunketsRepresentatives> GetJunketRepresentativeByJunketId(GetJunketRepresentativeByJunketIdFilter filter) ;


}
