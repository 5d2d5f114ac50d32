/*
 * Adds a batch of flyer flags: an empty request returns success at once, otherwise the DTOs are
 * mapped to JunketsFlyersFlags entities through the flags profile and passed together to the
 * repository's Add. The transaction is committed when Add succeeds and rolled back when it fails,
 * which sets Operation_Error; the response never carries data.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags;

using AutoMapper;
using System.Collections.Generic;
using System.Linq;

using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;

public class AddFlagsInteractor
  : Interactor<IEnumerable<AddJunketsFlyersFlagsInDto>, AddJunketsFlyersFlagsOutDto>
{
  private readonly IMapper Mapper;


  /// <summary>
  /// Expression-bodied, so GetRepository runs on each access.
  /// </summary>
  private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="AddFlagsInteractor" /> class.
  /// </summary>
  public AddFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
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
  protected override void OnExecute(IEnumerable<AddJunketsFlyersFlagsInDto> request,
    Core.UseCases.Interfaces.IRequestResultBuilder<AddJunketsFlyersFlagsOutDto> response)
  {
    // An empty sequence ends here before any transaction is opened or the repository is touched; a
    // null request would make Any() throw.
    if (!request.Any())
    {
      response.SetSuccess();
      return;
    }
    
    BeginTransaction();

    var junketsFlyersFlags = Mapper.Map<IEnumerable<JunketsFlyersFlags>>(request);

    var result = _junketsFlyersFlagsRepository.Add(junketsFlyersFlags);

    if (result.Success)
    {
      CommitTransaction();
      response.SetSuccess();
      
      // The early return leaves the rollback below for the failure path only.
      return;
    }

    RollbackTransaction();

    response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
  }
}
