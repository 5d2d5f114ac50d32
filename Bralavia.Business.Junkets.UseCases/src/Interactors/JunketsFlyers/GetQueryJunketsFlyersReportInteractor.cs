/*
 * Builds a SQL text for the flyer usage report but does not run it. For each junket and flyer, the
 * query counts account flag uses and works out what percentage of the created flyers were used. It
 * can be narrowed by representative ids, junket ids and a flyer code. The text is returned in the
 * Query field of the output; no repository or transaction is touched. ToIdList turns each
 * comma-separated filter into a numeric list before it is spliced into the text.
 */
using System;
using System.Linq;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsFlyers.Out;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using System.Text;

namespace Bralavia.Business.Junkets.UseCases.Interactors.JunketsFlyers
{
    public class GetQueryJunketsFlyersReportInteractor : Interactor<GetQueryJunketsFlyersReportInDto, GetQueryJunketsFlyersReportOutDto>
    {
        /// <summary>
        /// Only the unit of work factory goes to the base; this interactor registers no repository.
        /// </summary>
        public GetQueryJunketsFlyersReportInteractor(IUnitOfWorkFactory unitOfWorkFactory) : base(unitOfWorkFactory)
        {

        }

        protected override void OnExecute(GetQueryJunketsFlyersReportInDto request, IRequestResultBuilder<GetQueryJunketsFlyersReportOutDto> response)
        {
            StringBuilder query = new StringBuilder();

            query.AppendLine("   SELECT   JU_ID                                                                                 ");
            query.AppendLine("          , JU_NAME                                                                               ");
            query.AppendLine("          , JF_ID                                                                                 ");
            query.AppendLine("          , JF_CODE                                                                               ");
            query.AppendLine("          , JF_NUM_CREATED                                                                        ");
            query.AppendLine("          , NUMS_USES                                                                             ");
            // Percentage of created flyers that were used. For example, 5 uses out of 20 created
            // gives 5.0 / 20.0 * 100 = 25. Both sides are cast to FLOAT so integer division does
            // not truncate the result to 0. The inner query already turns a null created count
            // into 0, so the 0 branch also covers flyers with no count and prevents a division by
            // zero.
            query.AppendLine("          , CASE   JF_NUM_CREATED                                                                 ");
            query.AppendLine("             WHEN  NULL THEN 0                                                                    ");
            query.AppendLine("             WHEN  0 THEN 0                                                                       ");
            query.AppendLine("             ELSE  (CAST(NUMS_USES AS FLOAT) / CAST(JF_NUM_CREATED AS FLOAT)) * 100               ");
            query.AppendLine("            END AS PCT                                                                            ");
            query.AppendLine("          , JR_NAME                                                                               ");
            query.AppendLine("          , JU_CODE                                                                               ");
 
            query.AppendLine("     FROM (                                                                                       ");
            query.AppendLine("               SELECT   JU_ID                                                                     ");
            query.AppendLine("                      , JU_NAME                                                                   ");
            query.AppendLine("                      , JF_ID                                                                     ");
            query.AppendLine("                      , JF_CODE                                                                   ");
            // A null created count becomes 0 here, which is the value the outer CASE tests for.
            query.AppendLine("                      , ISNULL(JF_NUM_CREATED, 0) AS JF_NUM_CREATED                               ");
            // COUNT skips nulls, so a flyer whose flags have no ACCOUNT_FLAGS rows counts 0 uses
            // instead of being dropped.
            query.AppendLine("                      , COUNT(AF_FLAG_ID) AS NUMS_USES                                            ");
            query.AppendLine("                      , JR_NAME                                                                   ");
            query.AppendLine("                      , JU_CODE                                                                   ");

            query.AppendLine("                 FROM   JUNKETS                                                                   ");
            query.AppendLine("            LEFT JOIN   JUNKETS_FLYERS ON JF_JUNKET_ID = JU_ID                                    ");
            query.AppendLine("            LEFT JOIN   JUNKETS_FLYERS_FLAGS ON JFF_FLYER_ID = JF_ID                              ");
            // This inner join follows the left joins, so it keeps only flyers linked to at least
            // one flag with FL_TYPE 1 and FL_RELATED_TYPE 1.
            query.AppendLine("          INNER JOIN   FLAGS ON FL_FLAG_ID = JFF_FLAG_ID AND FL_TYPE = 1 AND FL_RELATED_TYPE = 1  ");
            query.AppendLine("            LEFT JOIN   ACCOUNT_FLAGS ON AF_FLAG_ID = JFF_FLAG_ID                                 ");
            query.AppendLine("            LEFT JOIN   JUNKETS_REPRESENTATIVES ON JR_ID = JU_REPRESENTATIVE_ID                   ");
            // Drops the null rows that the first left join yields for junkets without flyers.
            // Every optional filter below starts with AND, so it depends on this WHERE always
            // being present.
            query.AppendLine("                WHERE   JF_ID IS NOT NULL                                                         ");

            // Each filter is added only for a non-empty input; null and empty strings both mean no
            // filter.
            if (!string.IsNullOrEmpty(request.ListRepresentatives))
            {
                // The representative filter is applied to JU_REPRESENTATIVE_ID of the junket, not
                // to JR_ID of the joined representative.
                query.AppendLine($"                AND   JU_REPRESENTATIVE_ID IN ({ToIdList(request.ListRepresentatives)})      ");
            }

            if (!string.IsNullOrEmpty(request.ListJunkets))
            {
                query.AppendLine($"                  AND   JU_ID IN ({ToIdList(request.ListJunkets)})                  ");
            }

            if (!string.IsNullOrEmpty(request.FlyerCode))
            {
                // Single quotes in the code are doubled before it is placed in the literal, so a
                // code AB'C becomes 'AB''C'.
                query.AppendLine($"                  AND   JF_CODE = '{request.FlyerCode.Replace("'", "''")}'                                ");
            }

            // Grouping by every non-aggregated column makes each row one flyer, with its uses
            // counted across all its qualifying flags.
            query.AppendLine("             GROUP BY   JU_ID, JU_NAME, JF_ID, JF_CODE, JF_NUM_CREATED, JR_NAME, JU_CODE   ");

            query.AppendLine("          ) AS TABLA                                                                       ");
            query.AppendLine(" ORDER BY   JU_NAME                                                                        ");

            // The output carries only the text; running it and reading PCT and the other columns
            // is left to whoever receives Query.
            var data = new GetQueryJunketsFlyersReportOutDto { Query = query.ToString() };
            response.AddValue(data);
            response.SetSuccess();
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only parts that parse as long. For example,
        /// " 3, x,7" gives "3, 7". If no part parses, it returns "NULL", so the clause becomes IN
        /// (NULL), which matches no rows, instead of the empty list IN ().
        /// </summary>
        private static string ToIdList(string values)
        {
            var ids = values.Split(',')
                            .Select(value => value.Trim())
                            .Where(value => long.TryParse(value, out _))
                            .ToList();

            return ids.Count > 0 ? string.Join(", ", ids) : "NULL";
        }
    }
}
