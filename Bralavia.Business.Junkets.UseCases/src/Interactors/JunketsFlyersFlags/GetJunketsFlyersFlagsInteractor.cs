/*
 * Reads flyer flags by identifier: the request is mapped to a JunketsFlyersFlags entity used as
 * the filter for the repository's GetById, and each returned entity is mapped to an output DTO
 * added to the response. Rows found give plain success, none gives the No_Data code, and a failed
 * query gives Operation_Error. The transaction opened first is committed on all three paths.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags;

using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;

public class GetJunketsFlyersFlagsInteractor
  : Interactor<GetJunketsFlyersFlagsInDto, GetJunketsFlyersFlagsOutDto>
{
  private readonly IMapper Mapper;

  private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="GetJunketsFlyersFlagsInteractor" /> class.
  /// </summary>
  public GetJunketsFlyersFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
    : base(unitOfWorkFactory, entityRepository)
  {
    Mapper = new MapperConfiguration(cfg =>
    {
      cfg.AddProfile<JunketsFlyersFlagsInteractorProfile>();
    }).CreateMapper();
  }

  /// <summary>
  /// Called when [execute].
  /// </summary>
  /// <param name="request">The request.</param>
  /// <param name="response">The response.</param>
  protected override void OnExecute(GetJunketsFlyersFlagsInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder<GetJunketsFlyersFlagsOutDto> response)
  {
    BeginTransaction();

    // The filter is a whole entity, so the profile's map from GetJunketsFlyersFlagsInDto decides
    // which of its members are set for the lookup.
    var entityFilter = Mapper.Map<JunketsFlyersFlags>(request);

    var result = _junketsFlyersFlagsRepository.GetById(entityFilter);

    if (result.Success)
    {
      // Values must be non-null on success, since Any() throws on null.
      if (result.Values.Any())
      {
        response.AddValue(Mapper.Map<IEnumerable<GetJunketsFlyersFlagsOutDto>>(result.Values));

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

    // Committed even after an Operation_Error, since no branch rolls back.
    CommitTransaction();
  }
}
