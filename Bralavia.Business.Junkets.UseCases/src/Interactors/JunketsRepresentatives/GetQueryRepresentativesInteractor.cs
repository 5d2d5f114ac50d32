/*
 * Builds a SQL report query over representatives and returns its text in Query without running it.
 * Each result row is one representative with code, name, internal and status flags, creation, id
 * and a deposit total summed from commission movements reached through junkets and flyers.
 * Exact-match filters on code and name and two-valued filters on internal and status are appended
 * to a WHERE 1 = 1 base. No repository, mapper or transaction is used here, so running the text is
 * left to the caller.
 */
using System;
using System.Text;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.Out;
using Bralavia.Core;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsRepresentatives
{
    public class GetQueryRepresentativesInteractor : Interactor<GetQueryRepresentativesInDto, GetQueryRepresentativesOutDto>
    {        
        /// <summary>
        /// Only the unit-of-work factory reaches the base. No repository is passed because this
        /// method only produces text.
        /// </summary>
        public GetQueryRepresentativesInteractor(IUnitOfWorkFactory unitOfWorkFactory) : base(unitOfWorkFactory) { }

        protected override void OnExecute(GetQueryRepresentativesInDto request, IRequestResultBuilder<GetQueryRepresentativesOutDto> response)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("    SELECT   JR_CODE                                                       ");
            builder.AppendLine("           , JR_NAME                                                       ");
            builder.AppendLine("           , JR_INTERNAL                                                   ");
            builder.AppendLine("           , JR_STATUS                                                     ");
            // The LEFT JOINs keep representatives with no junkets, flyers or movements. Their
            // summed amount is NULL, so ISNULL turns it into 0. For example, one with no movements
            // shows 0; one with movements of 100 and 50 shows 150. Movements on under-age or
            // anonymous player accounts are left out of the total, not the representative out of
            // the report; ISNULL(AC_TYPE, 0) counts a movement with no matched account.
            builder.AppendLine($"           , ISNULL(SUM(CASE WHEN ISNULL(AC_TYPE, 0) NOT IN({(int)AccountType.ACCOUNT_PLAYER_UNDER_AGE}, {(int)AccountType.ACCOUNT_PLAYER_ANONYMOUS}) THEN JCM_AMOUNT END),0) AS JR_DEPOSIT_AMOUNT");
            builder.AppendLine("           , JR_CREATION                                                   ");
            builder.AppendLine("           , JR_ID                                                         ");
            builder.AppendLine("      FROM   JUNKETS_REPRESENTATIVES AS JR                                 ");
            builder.AppendLine(" LEFT JOIN   JUNKETS J ON J.JU_REPRESENTATIVE_ID = JR.JR_ID                ");
            builder.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF.JF_JUNKET_ID = J.JU_ID                ");
            builder.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM.JCM_FLYER_ID = JF_ID ");
            builder.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                 ");
            // The 1 = 1 base lets each optional condition below start with AND, whether or not an
            // earlier condition was added.
            builder.AppendLine("     WHERE   1 = 1                                                         ");
            // A null or empty Code adds no condition. Otherwise single quotes are doubled before
            // the value is placed inside the literal; for example, AB'C becomes 'AB''C'.
            if (!string.IsNullOrEmpty(request.Code))
            {
                builder.AppendLine("       AND   JR_CODE = '" + request.Code.Replace("'", "''") + "'                                     ");
            }
            // Name follows the same rule. The match is equality, not LIKE, so a partial name
            // matches no row.
            if (!string.IsNullOrEmpty(request.Name))
            {
                builder.AppendLine("       AND   JR_NAME = '" + request.Name.Replace("'", "''") + "'                                     ");
            }
            // As written, Internal 0 adds JR_INTERNAL = 1 and Internal 1 adds JR_INTERNAL = 0. Any
            // other value adds no condition, so both kinds are returned.
            switch (request.Internal)
            {
                case 0:
                    builder.AppendLine("     AND   JR_INTERNAL = 1                                              ");
                    break;
                case 1:
                    builder.AppendLine("     AND   JR_INTERNAL = 0                                              ");
                    break;
                default:
                    break;
            }
            // Status uses the same mapping as Internal: 0 adds JR_STATUS = 1, 1 adds JR_STATUS =
            // 0, and any other value leaves status unfiltered.
            switch (request.Status)
            {
                case 0:
                    builder.AppendLine("     AND   JR_STATUS = 1                                                ");
                    break;
                case 1:
                    builder.AppendLine("     AND   JR_STATUS = 0                                                ");
                    break;
                default:
                    break;
            }
            // Grouping by the representative's columns folds the joined junket, flyer and movement
            // rows back into one row per representative. The SUM in the select list then totals
            // across those rows.
            builder.AppendLine("  GROUP BY   JR.JR_CODE                                                     ");
            builder.AppendLine("           , JR.JR_NAME                                                     ");
            builder.AppendLine("           , JR.JR_INTERNAL                                                 ");
            builder.AppendLine("           , JR.JR_STATUS                                                   ");
            builder.AppendLine("           , JR.JR_DEPOSIT_AMOUNT                                           ");
            builder.AppendLine("           , JR.JR_CREATION                                                 ");
            builder.AppendLine("           , JR.JR_ID                                                       ");
            // Rows are sorted by code.
            builder.AppendLine("     ORDER   BY JR_CODE                                                     ");

            // The query text is the only value returned. Success is set unconditionally, since no
            // step here checks a result.
            response.AddValue(new GetQueryRepresentativesOutDto() { Query = builder.ToString() });
            response.SetSuccess();
        }
    }
}
