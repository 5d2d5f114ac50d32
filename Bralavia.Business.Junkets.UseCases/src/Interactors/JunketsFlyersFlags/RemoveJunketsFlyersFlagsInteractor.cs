/*
 * Deletes one flyer flag: the request is mapped to a JunketsFlyersFlags entity and handed to the
 * repository's Delete inside a transaction, committed when the repository reports success and
 * rolled back otherwise. As an InteractorAction it answers with a status only, Operation_Error on
 * failure.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags;

using AutoMapper;

using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;

public class RemoveJunketsFlyersFlagsInteractor
  : InteractorAction<RemoveJunketsFlyersFlagsInDto>
{
  private readonly IMapper Mapper;


  /// <summary>
  /// Expression-bodied, so each access calls GetRepository.
  /// </summary>
  private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="RemoveJunketsFlyersFlagsInteractor" /> class.
  /// </summary>
  public RemoveJunketsFlyersFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
    : base(unitOfWorkFactory, entityRepository)
  {
    // A fresh AutoMapper configuration is built per instance from the flags profile, which must
    // map RemoveJunketsFlyersFlagsInDto to JunketsFlyersFlags or Map throws.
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
  protected override void OnExecute(RemoveJunketsFlyersFlagsInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder response)
  {
    BeginTransaction();

    var entity = Mapper.Map<JunketsFlyersFlags>(request);

    var result = _junketsFlyersFlagsRepository.Delete(entity);

    if (result.Success)
    {
      CommitTransaction();
      response.SetSuccess();
      
      // Stops here so the success path never reaches the rollback.
      return;
    }

    RollbackTransaction();

    response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
  }
}
