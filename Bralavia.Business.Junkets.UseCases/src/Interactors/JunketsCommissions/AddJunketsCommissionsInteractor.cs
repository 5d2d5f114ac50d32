/*
 * Adds a batch of commission records in one transaction: the incoming DTOs are mapped to
 * JunketsCommissions entities through the commissions mapping profile and passed together to the
 * repository's Add. The transaction opened first is committed when the repository reports success
 * and rolled back otherwise, and the response holds only a status, with Operation_Error on
 * failure.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissions;

using AutoMapper;
using System.Collections.Generic;

using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;

public class AddJunketsCommissionsInteractor
  : Interactor<IEnumerable<AddJunketsCommissionsInDto>, AddJunketsCommissionsOutDto>
{
  private readonly IMapper Mapper;


  /// <summary>
  /// Expression-bodied, so each read calls GetRepository again instead of keeping one instance in a
  /// field.
  /// </summary>
  private IJunketsCommissionsRepository _junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="AddJunketsCommissionsInteractor" /> class.
  /// </summary>
  public AddJunketsCommissionsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
    : base(unitOfWorkFactory, entityRepository)
  {
    // Each instance builds its own AutoMapper configuration from the one profile, so every mapping
    // used below must be defined in JunketsCommissionsInteractorProfile or Map throws at run time.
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
  protected override void OnExecute(IEnumerable<AddJunketsCommissionsInDto> request,
    Core.UseCases.Interfaces.IRequestResultBuilder<AddJunketsCommissionsOutDto> response)
  {
    BeginTransaction();

    var junketsCommissions = Mapper.Map<IEnumerable<JunketsCommissions>>(request);

    var result = _junketsCommissionsRepository.Add(junketsCommissions);

    if (result.Success)
    {
      CommitTransaction();
      response.SetSuccess();
      
      return;
    }

    RollbackTransaction();

    response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
  }
}
