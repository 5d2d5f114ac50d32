/*
 * Fetches the commissions tied to a flyer: the request is mapped to a
 * GetCommissionsByFlyerIdFilter, handed to the repository's GetCommissionsByFlyerId, and any
 * entities found are mapped back to output DTOs and added to the response. A failed lookup yields
 * Operation_Error and an empty result records the No_Data code. The transaction is opened before
 * the lookup and committed at the end on every path; none of them rolls back.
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

public class GetCommissionsByFlyerIdInteractor
  : Interactor<GetCommissionsByFlyerIdInDto, GetCommissionsByFlyerIdOutDto>
{
  private readonly IMapper mapper;

  private IJunketsCommissionsRepository junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="GetCommissionsByFlyerIdInteractor" /> class.
  /// </summary>
  public GetCommissionsByFlyerIdInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
    : base(unitOfWorkFactory, entityRepository)
  {
    mapper = new MapperConfiguration(cfg =>
    {
      cfg.AddProfile<JunketsCommissionsInteractorProfile>();
    }).CreateMapper();
  }

  protected override void OnExecute(GetCommissionsByFlyerIdInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder<GetCommissionsByFlyerIdOutDto> response)
  {
    BeginTransaction();

    var entityFilter = mapper.Map<GetCommissionsByFlyerIdFilter>(request);

    var result = junketsCommissionsRepository.GetCommissionsByFlyerId(entityFilter);

    if (result.Success)
    {
      // Values must not be null when Success is true, since Any() would throw instead of reaching
      // the No_Data branch.
      if (result.Values.Any())
      {
        response.AddValue(mapper.Map<IEnumerable<GetCommissionsByFlyerIdOutDto>>(result.Values));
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

    // Reached after the error branch too, so a failed read still ends with a commit.
    CommitTransaction();
  }
}
