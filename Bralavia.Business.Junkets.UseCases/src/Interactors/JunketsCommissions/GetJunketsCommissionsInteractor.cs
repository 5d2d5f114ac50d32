/*
 * Reads commissions by identifier: the request is mapped to a JunketsCommissions entity that
 * serves as the filter for the repository's GetById, and the entities it returns are mapped to
 * output DTOs and added to the response. Plain success is set only when rows came back; an empty
 * result sets No_Data and a failed one Operation_Error. The transaction opened first is committed
 * on every path.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissions;

using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;

public class GetJunketsCommissionsInteractor
  : Interactor<GetJunketsCommissionsInDto, GetJunketsCommissionsOutDto>
{
  private readonly IMapper Mapper;

  private IJunketsCommissionsRepository _junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="GetJunketsCommissionsInteractor" /> class.
  /// </summary>
  public GetJunketsCommissionsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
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
  protected override void OnExecute(GetJunketsCommissionsInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder<GetJunketsCommissionsOutDto> response)
  {
    BeginTransaction();

    // The filter is a full entity rather than a dedicated filter type, so only the members the
    // profile maps from the request are filled; the rest keep whatever the entity starts with.
    var entityFilter = Mapper.Map<JunketsCommissions>(request);

    var result = _junketsCommissionsRepository.GetById(entityFilter);

    if (result.Success)
    {
      // GetById still returns a collection, and all of its items are mapped, not just the first.
      if (result.Values.Any())
      {
        response.AddValue(Mapper.Map<IEnumerable<GetJunketsCommissionsOutDto>>(result.Values));

        response.SetSuccess();
      }
      else
      {
        response.SetSuccess((int)StatusCodeResult.No_Data, StatusCodeResult.No_Data.ToString());
      }
    }
    else
    {
      response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
    }

    CommitTransaction();
  }
}
