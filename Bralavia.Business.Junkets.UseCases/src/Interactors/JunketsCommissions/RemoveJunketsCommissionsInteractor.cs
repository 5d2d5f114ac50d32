/*
 * Deletes one commission record: the request is mapped to a JunketsCommissions entity and passed
 * to the repository's Delete inside a transaction that is committed on success and rolled back on
 * failure. Derived from InteractorAction, its result builder carries only a status, so no data
 * returns to the caller and a failure is reported as Operation_Error.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsCommissions;

using AutoMapper;

using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsCommissions.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;

public class RemoveJunketsCommissionsInteractor
  : InteractorAction<RemoveJunketsCommissionsInDto>
{
  private readonly IMapper Mapper;


  /// <summary>
  /// Expression-bodied: every read calls GetRepository again.
  /// </summary>
  private IJunketsCommissionsRepository _junketsCommissionsRepository => GetRepository<IJunketsCommissionsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="RemoveJunketsCommissionsInteractor" /> class.
  /// </summary>
  public RemoveJunketsCommissionsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsCommissionsRepository entityRepository)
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
  protected override void OnExecute(RemoveJunketsCommissionsInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder response)
  {
    BeginTransaction();

    var entity = Mapper.Map<JunketsCommissions>(request);

    var result = _junketsCommissionsRepository.Delete(entity);

    if (result.Success)
    {
      CommitTransaction();
      response.SetSuccess();
      
      // Returning here keeps the rollback and error status below for the failure path only.
      return;
    }

    RollbackTransaction();

    // The enum value cast to int is the status code and the member's name is the message.
    response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
  }
}
