/*
 * Fetches the commissions belonging to one junket: the request becomes a
 * GetJunketsCommissionsByJunketIdFilter, the repository's GetByJunketId runs it, and the matches
 * are mapped to a sequence of output DTOs placed in the response. A failed query gives
 * Operation_Error and an empty one the No_Data code. The transaction wraps the query and is
 * committed on every path, with no rollback.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissions;

using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;

public class GetJunketsCommissionsByJunketIdInteractor
  : Interactor<GetJunketsCommissionsByJunketIdInDto, GetJunketsCommissionsByJunketIdOutDto>
{
  private readonly IMapper Mapper;

  /// <summary>
  /// Expression-bodied, so each use calls GetRepository afresh.
  /// </summary>
  private IJunketsCommissionsRepository _junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="GetJunketsCommissionsByJunketIdInteractor" /> class.
  /// </summary>
  public GetJunketsCommissionsByJunketIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
    : base(unitOfWorkFactory, entityRepository)
  {
    Mapper = new MapperConfiguration(cfg =>
    {
      cfg.AddProfile<JunketsCommissionsInteractorProfile>();
    }).CreateMapper();
  }

  /// <summary>
  /// Called when [execute].
  /// </summary>
  /// <param name="request">The request.</param>
  /// <param name="response">The response.</param>
  protected override void OnExecute(GetJunketsCommissionsByJunketIdInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder<GetJunketsCommissionsByJunketIdOutDto> response)
  {
    BeginTransaction();

    // The profile must hold a map from GetJunketsCommissionsByJunketIdInDto to this filter type,
    // or Map throws before any query runs.
    var entityFilter = Mapper.Map<GetJunketsCommissionsByJunketIdFilter>(request);

    var result = _junketsCommissionsRepository.GetByJunketId(entityFilter);
    
    if (result.Success)
    {
      if (result.Values.Any())
      {
        // Every returned entity is mapped, so the response can carry several commissions at once.
        response.AddValue(Mapper.Map<IEnumerable<GetJunketsCommissionsByJunketIdOutDto>>(result.Values));
      }
      else
      {
        response.SetSuccess((int)StatusCodeResult.No_Data, StatusCodeResult.No_Data.ToString());
      }
      
      response.SetSuccess();    
    }
    else
    {
      response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
    }

    // Runs after the error branch as well, so a failed query is still committed.
    CommitTransaction();
  }
}
