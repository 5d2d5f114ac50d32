/*
 * Updates a batch of commission records at once: the DTO sequence is mapped to JunketsCommissions
 * entities and passed in one call to the repository's Update within a transaction. Success commits
 * and sets a plain success status; failure rolls back and reports Operation_Error. An empty
 * request is not checked here, so it still opens a transaction and reaches Update.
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

public class UpdateJunketsCommissionsInteractor
  : Interactor<IEnumerable<UpdateJunketsCommissionsInDto>, UpdateJunketsCommissionsOutDto>
{
  private readonly IMapper Mapper;

  private IJunketsCommissionsRepository _junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="UpdateJunketsCommissionsInteractor" /> class.
  /// </summary>
  public UpdateJunketsCommissionsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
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
  protected override void OnExecute(IEnumerable<UpdateJunketsCommissionsInDto> request,
    Core.UseCases.Interfaces.IRequestResultBuilder<UpdateJunketsCommissionsOutDto> response)
  {
    BeginTransaction();

    // Despite the singular name, this holds the whole mapped sequence, one entity per incoming
    // DTO.
    var entity = Mapper.Map<IEnumerable<JunketsCommissions>>(request);

    var result = _junketsCommissionsRepository.Update(entity);

    if (result.Success)
    {
      CommitTransaction();

      response.SetSuccess();
    }
    else
    {
      RollbackTransaction();

      response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
    }
  }
}
