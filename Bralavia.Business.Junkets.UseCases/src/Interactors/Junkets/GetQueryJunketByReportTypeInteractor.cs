/*
 * Builds, but does not run, the SQL text for a junket commission report and returns it in the
 * Query field. ReportType picks one of three SELECTs, grouped per junket and value of
 * [dbo].[Opening](0,JCM_CREATION), per junket and account, or per representative; all three share
 * the same joins and the same type-by-type sums of JCM_AMOUNT. Each SELECT calls BuildWhere, which
 * turns the date range, account text, representative and junket id lists and the
 * ExcludeWithoutActivity flag into a WHERE clause through the AddFilter helpers. An unmatched
 * ReportType leaves the text empty, which is reported as an error.
 */
using System;
using System.Linq;
using System.Text;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Business.Junkets.UseCases.Helpers;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
	public class GetQueryJunketByReportTypeInteractor
		: Interactor<GetQueryJunketByReportTypeInDto, GetQueryJunketByReportTypeOutDto>
	{
		/// <summary>
		/// Only the unit-of-work factory is passed to the base; no repository is registered because
		/// nothing is queried here.
		/// </summary>
		public GetQueryJunketByReportTypeInteractor(IUnitOfWorkFactory unitOfWorkFactory)
			: base(unitOfWorkFactory) { }

		protected override void OnExecute(GetQueryJunketByReportTypeInDto request, IRequestResultBuilder<GetQueryJunketByReportTypeOutDto> response)
		{
			// Starts empty so the length check below can tell whether a known report type was
			// chosen.
			string Query = "";

			switch (request.ReportType)
			{
				case ReportType.WorkingDay:
					Query = WorkingDayQuery(request);
					break;
				case ReportType.Customer:
					Query = CustomerQuery(request);
					break;
				case ReportType.Representative:
					Query = RepresentativeQuery(request);
					break;
				// Any other ReportType leaves Query empty, which becomes the error response below.
				default:
					break;
			}

			// The DTO is added before the status is set, so the error response also carries a
			// Query, empty in that case.
			response.AddValue(new GetQueryJunketByReportTypeOutDto { Query = Query });

			// Length is the only check; for a matched type it is never zero, because each builder
			// emits its SELECT text whatever the filter holds.
			if (Query.Length > 0)
				response.SetSuccess();
			else
				response.SetError((int)StatusCodeResult.Error, "No where returned");
		}
		/// <summary>
		/// One row per junket, representative and value of [dbo].[Opening](0,JCM_CREATION), aliased
		/// GAMING_DAY. Each SUM(CASE ...) column adds JCM_AMOUNT only for one JCM_TYPE value, so a
		/// movement of type 5 with amount 100 adds 100 to BUYINCOMMISSION and to TOTALCOMMISION and
		/// 0 to the other columns.
		/// </summary>
		private string WorkingDayQuery(GetQueryJunketByReportTypeInDto filter)
		{
			StringBuilder SQL = new StringBuilder();
			SQL.AppendLine("    SELECT   JU_CODE                                                                                ");
			SQL.AppendLine("           , JU_NAME                                                                                ");
			SQL.AppendLine("           , JU_DATE_FROM                                                                           ");
			SQL.AppendLine("           , JU_DATE_TO                                                                             ");
			SQL.AppendLine("           , JR_CODE                                                                                ");
			SQL.AppendLine("           , JR_NAME                                                                                ");
			SQL.AppendLine("           , [dbo].[Opening](0,JCM_CREATION) AS GAMING_DAY                                          ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 0 THEN JCM_AMOUNT ELSE 0 END) AS CUSTOMERCOMMISSION           ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 1 THEN JCM_AMOUNT ELSE 0 END) AS VISITCOMMISSION              ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 2 THEN JCM_AMOUNT ELSE 0 END) AS NEWCUSTOMERSCOMMISSION       ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 6 THEN JCM_AMOUNT ELSE 0 END) AS POINTSCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 3 THEN JCM_AMOUNT ELSE 0 END) AS COININCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 5 THEN JCM_AMOUNT ELSE 0 END) AS BUYINCOMMISSION              ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 4 THEN JCM_AMOUNT ELSE 0 END) AS THEORETICALNETWINCOMMISSION  ");
			SQL.AppendLine("           , SUM(JCM_AMOUNT) AS TOTALCOMMISION                                                      ");
			// LEFT JOINs keep junkets with no flyers, movements, representative or account; the
			// joined columns of such rows come back NULL.
			SQL.AppendLine("      FROM   JUNKETS JU                                                                             ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF_JUNKET_ID = JU_ID                                              ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM_FLYER_ID = JF_ID                              ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_REPRESENTATIVES JR ON JU_REPRESENTATIVE_ID = JR_ID                             ");
			SQL.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                                          ");
			// The WHERE text must sit between the joins and GROUP BY; because BuildWhere always
			// appends the activity condition, the returned text always starts with WHERE.
			SQL.AppendLine(BuildWhere(filter));
			// GROUP BY repeats the [dbo].[Opening] expression instead of the GAMING_DAY alias,
			// since SQL Server does not accept a SELECT alias in GROUP BY; ORDER BY can use the
			// alias.
			SQL.AppendLine("  GROUP BY   JU_CODE, JU_NAME, [dbo].[Opening](0,JCM_CREATION), JR_CODE, JR_NAME, JU_DATE_FROM, JU_DATE_TO ");
			SQL.AppendLine("  ORDER BY   JU_CODE, GAMING_DAY                                                                           ");

			return SQL.ToString();
		}
		/// <summary>
		/// Same joins and sums as the working-day query, but one row per junket and account, with
		/// the holder name taken from ACCOUNTS.
		/// </summary>
		private string CustomerQuery(GetQueryJunketByReportTypeInDto filter)
		{
			StringBuilder SQL = new StringBuilder();
			SQL.AppendLine("    SELECT   JU_CODE                                                                                ");
			SQL.AppendLine("           , JU_NAME                                                                                ");
			SQL.AppendLine("           , JU_DATE_FROM                                                                           ");
			SQL.AppendLine("           , JU_DATE_TO                                                                             ");
			SQL.AppendLine("           , JR_CODE                                                                                ");
			SQL.AppendLine("           , JR_NAME                                                                                ");
			SQL.AppendLine("           , JCM_ACCOUNT_ID                                                                         ");
			SQL.AppendLine("           , AC_HOLDER_NAME                                                                         ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 0 THEN JCM_AMOUNT ELSE 0 END) AS CUSTOMERCOMMISSION           ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 1 THEN JCM_AMOUNT ELSE 0 END) AS VISITCOMMISSION              ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 2 THEN JCM_AMOUNT ELSE 0 END) AS NEWCUSTOMERSCOMMISSION       ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 6 THEN JCM_AMOUNT ELSE 0 END) AS POINTSCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 3 THEN JCM_AMOUNT ELSE 0 END) AS COININCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 5 THEN JCM_AMOUNT ELSE 0 END) AS BUYINCOMMISSION              ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 4 THEN JCM_AMOUNT ELSE 0 END) AS THEORETICALNETWINCOMMISSION  ");
			SQL.AppendLine("           , SUM(JCM_AMOUNT) AS TOTALCOMMISION                                                      ");
			SQL.AppendLine("      FROM   JUNKETS JU                                                                             ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF_JUNKET_ID = JU_ID                                              ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM_FLYER_ID = JF_ID                              ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_REPRESENTATIVES JR ON JU_REPRESENTATIVE_ID = JR_ID                             ");
			SQL.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                                          ");
			SQL.AppendLine(BuildWhere(filter));
			SQL.AppendLine("  GROUP BY   JU_CODE, JU_NAME, JCM_ACCOUNT_ID, AC_Holder_name, JR_CODE, JR_NAME, JU_DATE_FROM, JU_DATE_TO ");
			// Rows are ordered by junket code, then by account id within each junket.
			SQL.AppendLine("  ORDER BY   JU_CODE, JCM_ACCOUNT_ID                                                                      ");

			return SQL.ToString();
		}
		/// <summary>
		/// Rolls everything up per representative only, so junket, account and date columns are
		/// left out of both SELECT and GROUP BY.
		/// </summary>
		private string RepresentativeQuery(GetQueryJunketByReportTypeInDto filter)
		{
			StringBuilder SQL = new StringBuilder();
			SQL.AppendLine("    SELECT   JR_CODE                                                                               ");
			SQL.AppendLine("           , JR_NAME                                                                               ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 0 THEN JCM_AMOUNT ELSE 0 END) AS CUSTOMERCOMMISSION          ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 1 THEN JCM_AMOUNT ELSE 0 END) AS VISITCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 2 THEN JCM_AMOUNT ELSE 0 END) AS NEWCUSTOMERSCOMMISSION      ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 6 THEN JCM_AMOUNT ELSE 0 END) AS POINTSCOMMISSION            ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 3 THEN JCM_AMOUNT ELSE 0 END) AS COININCOMMISSION            ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 5 THEN JCM_AMOUNT ELSE 0 END) AS BUYINCOMMISSION             ");
			SQL.AppendLine("           , SUM(CASE WHEN JCM_TYPE = 4 THEN JCM_AMOUNT ELSE 0 END) AS THEORETICALNETWINCOMMISSION ");
			SQL.AppendLine("           , SUM(JCM_AMOUNT) AS TOTALCOMMISION                                                     ");
			SQL.AppendLine("      FROM   JUNKETS JU                                                                            ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF_JUNKET_ID = JU_ID                                             ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM_FLYER_ID = JF_ID                             ");
			SQL.AppendLine(" LEFT JOIN   JUNKETS_REPRESENTATIVES JR ON JU_REPRESENTATIVE_ID = JR_ID                            ");
			SQL.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                                         ");
			SQL.AppendLine(BuildWhere(filter));
			SQL.AppendLine("  GROUP BY   JR_CODE, JR_NAME                                                                      ");
			SQL.AppendLine("  ORDER BY   JR_CODE, JR_NAME                                                                      ");

			return SQL.ToString();
		}

		#region "Private methods"

		/// <summary>
		/// Appends the filter text as it is, prefixed with AND when the target builder already
		/// holds a condition; a null or empty filter yields an empty string. With where holding a
		/// date condition and filter X, the result is " AND X".
		/// </summary>
		private string AddFilterAccount(string filter, StringBuilder where)
		{
			string Query = "";

			if (!String.IsNullOrEmpty(filter))
			{
				// Trim stops a builder holding only line breaks from counting as a condition;
				// BuildWhere appends empty helper results with AppendLine, which adds a line break
				// but no text.
				if (where.ToString().Trim().Length > 0)
				{
					Query = " AND ";
				}
				Query += filter;
			}

			return Query;
		}

		private string AddFilterRepresentative(string filter, StringBuilder where)
		{
			string Query = "";

			if (!String.IsNullOrEmpty(filter))
			{
				if (where.ToString().Trim().Length > 0)
				{
					Query = " AND ";
				}

				// Each comma-separated item is parsed with long.Parse and joined back, so "3, 7"
				// becomes " JU_REPRESENTATIVE_ID IN (3,7) "; a non-numeric item, or an empty one
				// left by a trailing comma, throws FormatException.
				Query += " JU_REPRESENTATIVE_ID IN (" + String.Join(",", filter.Split(',').Select(long.Parse)) + ") ";
			}

			return Query;
		}

		private string AddFilterJunkets(string filter, StringBuilder where)
		{
			string Query = "";

			if (!String.IsNullOrEmpty(filter))
			{
				if (where.ToString().Trim().Length > 0)
				{
					Query = " AND ";
				}

				// Same parsing as the representative list, producing a JU_ID IN (...) condition.
				Query += " JU_ID IN (" + String.Join(",", filter.Split(',').Select(long.Parse)) + ") ";
			}

			return Query;
		}

		/// <summary>
		/// Unlike the other helpers, this one returns a condition on every call; the flag only
		/// chooses between IS NOT NULL and IS NULL on [dbo].[Opening](0,JCM_CREATION).
		/// </summary>
		private string AddFilterActivity(bool withActivity, StringBuilder where)
		{
			string Query = "";

			if (where.ToString().Trim().Length > 0)
			{
				Query = " AND ";
			}

			if (withActivity)
				Query += " [dbo].[Opening](0,JCM_CREATION) IS NOT NULL ";
			else
				Query += " [dbo].[Opening](0,JCM_CREATION) IS NULL ";

			return Query;
		}

        /// <summary>
        /// Builds two condition lists side by side: SQL holds the date, account, representative and
        /// junket conditions plus the IS NOT NULL activity test; SQLI holds the same filters except
        /// the dates, plus the IS NULL test.
        /// </summary>
        private string BuildWhere(GetQueryJunketByReportTypeInDto filter)
		{
			StringBuilder SQL = new StringBuilder();
			StringBuilder SQLI = new StringBuilder();

			string Query = "";
			string WhereAccount = "";
			string WhereRepresentative = "";
			string WhereJunkets = "";
			string WhereActivity = "";

			#region " Filter Date "

			// Date conditions go only into SQL, never into SQLI.
			if (filter.DateFrom != null)
			{
				SQL.AppendLine(" JCM_CREATION >= " + FormatHelper.FormatDateDB((DateTime)filter.DateFrom) + " ");
			}


			if (filter.DateTo != null)
			{
				// AND is needed only when the DateFrom condition was written first.
				if (SQL.Length > 0)
				{
					SQL.AppendLine("  AND  ");
				}

				SQL.AppendLine(" JCM_CREATION <= " + FormatHelper.FormatDateDB((DateTime)filter.DateTo) + " ");
			}

			#endregion

			#region " Filter Account "

			// Each helper is called once per builder because the AND prefix depends on whether
			// that builder already has text; SQLI starts empty, so its first real condition gets
			// no AND.
			WhereAccount = AddFilterAccount(filter.AccountDetails, SQL);
			SQL.AppendLine(WhereAccount);

			WhereAccount = AddFilterAccount(filter.AccountDetails, SQLI);
			SQLI.AppendLine(WhereAccount);

			#endregion

			#region " Filter Representative "

			WhereRepresentative = AddFilterRepresentative(filter.RepresentariveList, SQL);
			SQL.AppendLine(WhereRepresentative);

			WhereRepresentative = AddFilterRepresentative(filter.RepresentariveList, SQLI);
			SQLI.AppendLine(WhereRepresentative);

			#endregion

			#region " Filter Junkets "

			WhereJunkets = AddFilterJunkets(filter.JunketList, SQL);
			SQL.AppendLine(WhereJunkets);

			WhereJunkets = AddFilterJunkets(filter.JunketList, SQLI);
			SQLI.AppendLine(WhereJunkets);

			#endregion

			#region " Filter Activity "

			// SQL always receives the IS NOT NULL test and SQLI the IS NULL test.
			WhereActivity = AddFilterActivity(true, SQL);
			SQL.AppendLine(WhereActivity);

			WhereActivity = AddFilterActivity(false, SQLI);
			SQLI.AppendLine(WhereActivity);

			#endregion

            // Because the activity test is always appended, SQL is never empty here and a WHERE is
            // always produced.
            if (SQL.Length > 0)
            {
				Query = "   WHERE   ";
				Query += SQL.ToString();

				// Unless ExcludeWithoutActivity is set, the two lists are joined with OR. With
				// only DateFrom set and the flag false, the text reads WHERE JCM_CREATION >=
				// <date> AND [dbo].[Opening](0,JCM_CREATION) IS NOT NULL OR
				// [dbo].[Opening](0,JCM_CREATION) IS NULL, where SQL evaluates AND before OR.
				if (!filter.ExcludeWithoutActivity)
				{
					Query += "   OR   ";
					Query += SQLI.ToString();
				}
            }

			return Query;
		}

        #endregion

    }
}
