/*
 * Updates a single flyer flag, unlike the batch update for commissions: the one DTO is mapped to a
 * JunketsFlyersFlags entity and passed to the repository's Update inside a transaction. Success
 * commits and sets a plain success status; failure rolls back and reports Operation_Error, with no
 * data returned either way.
 */
namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyersFlags;

using AutoMapper;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyersFlags.Out;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.UseCases.Mappers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;

public class UpdateFlagsInteractor
  : Interactor<UpdateJunketsFlyersFlagsInDto, UpdateJunketsFlyersFlagsOutDto>
{
  private readonly IMapper Mapper;

  /// <summary>
  /// Expression-bodied, so each access calls GetRepository anew.
  /// </summary>
  private IJunketsFlyersFlagsRepository _junketsFlyersFlagsRepository => GetRepository<IJunketsFlyersFlagsRepository>();

  /// <summary>
  ///  Initializes a new instance of the <see cref="UpdateFlagsInteractor" /> class.
  /// </summary>
  public UpdateFlagsInteractor(IUnitOfWorkFactory unitOfWorkFactory, IJunketsFlyersFlagsRepository entityRepository)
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
  protected override void OnExecute(UpdateJunketsFlyersFlagsInDto request,
    Core.UseCases.Interfaces.IRequestResultBuilder<UpdateJunketsFlyersFlagsOutDto> response)
  {
    BeginTransaction();

    // One request maps to exactly one entity, so a caller with several flags must run this
    // interactor once per flag, each in its own transaction.
    var entity = Mapper.Map<JunketsFlyersFlags>(request);

    var result = _junketsFlyersFlagsRepository.Update(entity);

    if (result.Success)
    {
      CommitTransaction();

      response.SetSuccess();
    }
    else
    {
      RollbackTransaction();

      // The code is the enum value cast to int and the message is its member name.
      response.SetError((int)StatusCodeResult.Operation_Error, StatusCodeResult.Operation_Error.ToString());
    }
  }
}
