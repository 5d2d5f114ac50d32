/*
 * Data access for junkets stored in JUNKETS. It offers a lookup by id, a filtered listing joined
 * to JUNKETS_REPRESENTATIVES, a check whether a junket code is already used, a full update of one
 * junket, and a check whether an account qualifies for a junket that is running now. Each method
 * runs inside the inherited Execute on the current Transaction, builds its SQL in a StringBuilder
 * and binds values through an anonymous object. Each one catches its own exceptions, writing only
 * the message to the log and returning the result without SetSuccess. The alias above the class
 * makes the name Junkets refer to the entity class rather than the namespace segment of the same
 * name.
 */
using System;
using System.Linq;
using System.Text;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Database;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Extensions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.Junkets;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    using Junkets = Bralavia.Business.Junkets.Domain.Entities.Junkets;

    #region <JunketsRepository>

    /// <summary>
    /// JunketsRepository
    /// </summary>
    public class JunketsRepository : RepositoryWrite<Junkets>, IJunketsRepository
    {

        /// <summary>
        /// GetById
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<Junkets> GetById(Junkets model)
        {
            // As in the sibling repositories, the columns and table come from type metadata, and
            // only the ju_id filter is written out.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<Junkets> selectResults = null;
                RepositoryResult<Junkets> repositoryResult = new RepositoryResult<Junkets>();
                try
                {

                    querySql.AppendLine("SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                    querySql.AppendLine("FROM " + DataAdapterManager.TypeMeta.TableName + " ");
                    querySql.AppendLine("WHERE ju_id=@pId");
                    var parameters = new
                    {
                        pId = model.Id
                    };
                    selectResults = DataAdapterManager.Query<Junkets>(querySql.ToString(), parameters, Transaction);
                    repositoryResult.SetSuccess(selectResults.Values);

                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, model);
        }

        /// <summary>
        /// GetAllJunkets
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<Junkets> GetAllJunkets(GetAllJunketsFilter filter)
        {
            // Builds a listing whose conditions depend on which filter fields are set. Null or
            // empty strings, and a FilterDate value without a case below, add no condition, so an
            // empty filter lists every junket that has a matching representative, because the join
            // is an inner join.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<Junkets> selectResults = null;
                RepositoryResult<Junkets> repositoryResult = new RepositoryResult<Junkets>();
                try
                {
                    querySql.AppendLine("     SELECT   JU_CODE                      ");
                    querySql.AppendLine("            , JU_NAME                      ");
                    querySql.AppendLine("            , JR_CODE                      ");
                    querySql.AppendLine("            , JR_NAME                      ");
                    querySql.AppendLine("            , JU_DATE_FROM                 ");
                    querySql.AppendLine("            , JU_DATE_TO                   ");
                    querySql.AppendLine("            , JU_ID                        ");
                    querySql.AppendLine("       FROM   JUNKETS                      ");
                    querySql.AppendLine(" INNER JOIN   JUNKETS_REPRESENTATIVES      ");
                    querySql.AppendLine("         ON   JU_REPRESENTATIVE_ID = JR_ID ");

                    // The representative conditions are appended to the ON clause before WHERE is
                    // written, so they must stay above the WHERE line; with an inner join they
                    // narrow the result just as WHERE conditions would.
                    if (!string.IsNullOrEmpty(filter.CodeRepresentative))
                    {
                        querySql.AppendLine(" AND JR_CODE = @pCodeRepresentative ");
                    }

                    if (!string.IsNullOrEmpty(filter.NameRepresentative))
                    {
                        querySql.AppendLine(" AND JR_NAME = @pNameRepresentative ");
                    }

                    // WHERE 1 = 1 lets every following condition begin with AND, whether or not an
                    // earlier one was added.
                    querySql.AppendLine(" WHERE 1 = 1 ");

                    if (!string.IsNullOrEmpty(filter.CodeJunket))
                    {
                        querySql.AppendLine(" AND JU_CODE = @pJunketCode ");
                    }

                    if (!string.IsNullOrEmpty(filter.NameJunket))
                    {
                        querySql.AppendLine(" AND JU_NAME = @pNameJunket ");
                    }

                    // FromDate keeps junkets that end after DateFrom and, when DateTo is set, end
                    // before DateTo. ToDate keeps junkets that start on or after DateFrom and,
                    // when DateTo is set, before DateTo. For example, with ToDate, DateFrom on day
                    // 1 and DateTo on day 10, a junket starting on day 1 is kept and one starting
                    // on day 10 is excluded.
                    switch (filter.FilterDate)
                    {
                        case FilterDate.FromDate:
                            querySql.AppendLine(" AND JU_DATE_TO > @pDateFrom ");
                            if (filter.DateTo.HasValue)
                            {
                                querySql.AppendLine(" AND JU_DATE_TO < @pDateTo ");
                            }
                            break;
                        case FilterDate.ToDate:
                            querySql.AppendLine(" AND JU_DATE_FROM >= @pDateFrom ");
                            if (filter.DateTo.HasValue)
                            {
                                querySql.AppendLine(" AND JU_DATE_FROM < @pDateTo ");
                            }
                            break;
                    }

                    // Newest start date comes first; junket code and then representative code
                    // decide the order among equal dates.
                    querySql.AppendLine("   ORDER   BY JU_DATE_FROM DESC, JU_CODE, JR_CODE ");

                    // All six values are bound on every call, including those whose clause was not
                    // appended above.
                    var parameters = new
                    {
                        pCodeRepresentative = filter.CodeRepresentative,
                        pNameRepresentative = filter.NameRepresentative,
                        pJunketCode = filter.CodeJunket,
                        pNameJunket = filter.NameJunket,
                        pDateFrom = filter.DateFrom,
                        pDateTo = filter.DateTo
                    };

                    selectResults = DataAdapterManager.Query<Junkets>(querySql.ToString(), parameters, Transaction);

                    repositoryResult.SetSuccess(selectResults.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, filter);
        }

        /// <summary>
        /// ExistJunket
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<bool> ExistJunket(ExistJunketFilter filter)
        {
            // Tells whether a junket already uses the given code by counting rows with that
            // JU_CODE. The count is compared with 0, and an empty Values gives 0 through
            // FirstOrDefault, and therefore false.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<int> selectResults = null;
                RepositoryResult<bool> repositoryResult = new RepositoryResult<bool>();
                try
                {

                    querySql.AppendLine(" SELECT   COUNT(1)           ");
                    querySql.AppendLine("   FROM   JUNKETS            ");
                    querySql.AppendLine("  WHERE   JU_CODE = @pCode   ");

                    var parameters = new
                    {
                        pCode = filter.CodeJunket,
                    };

                    selectResults = DataAdapterManager.ExecuteScalar<int>(querySql.ToString(), parameters, Transaction);
                    repositoryResult.SetSuccess(selectResults.Values.FirstOrDefault() > 0);
                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, filter);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override RepositoryResult Update(Junkets model)
        {
            // Overrides the base single-entity update. It rewrites representative, code, name,
            // comment, date range and update stamp of the junket whose JU_ID equals model.Id, and
            // other columns keep their values. Execute receives a parameterless lambda here, so
            // model is read from the enclosing method.
            return Execute(() =>
            {
                StringBuilder querySql = new StringBuilder();
                RepositoryResult repositoryResult = new RepositoryResult();
                try
                {
                    querySql.AppendLine(" UPDATE   JUNKETS                    \t\t\t\t          ");
                    querySql.AppendLine("    SET   JU_REPRESENTATIVE_ID = @pRepresentativeId    ");
                    querySql.AppendLine("        , JU_CODE = @pCode                             ");
                    querySql.AppendLine("        , JU_NAME = @pName                             ");
                    querySql.AppendLine("        , JU_COMMENT = @pComment                       ");
                    querySql.AppendLine("        , JU_DATE_FROM = @pFrom                        ");
                    querySql.AppendLine("        , JU_DATE_TO = @pTo                            ");
                    querySql.AppendLine("        , JU_UPDATE = @pUpdate                         ");
                    querySql.AppendLine("  WHERE   JU_ID = @pJunketId                           ");

                    var parameters = new
                    {
                        pJunketId = model.Id,
                        pRepresentativeId = model.RepresentativeId,
                        pCode = model.Code,
                        pName = model.Name,
                        pComment = model.Comment,
                        pFrom = model.DateFrom,
                        pTo = model.DateTo,
                        pUpdate = model.Update
                    };
                    // The UPDATE is run through Query with no rows expected back; nothing here
                    // checks how many rows changed, so an id matching no junket still reaches
                    // SetSuccess.
                    DataAdapterManager.Query(querySql.ToString(), parameters, Transaction);
                    repositoryResult.SetSuccess();
                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, model);
        }

        /// <summary>
        /// IsAccountCreatedInJunketActive
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<bool> IsAccountCreatedInJunketActive(IsAccountEnrolledInJunketFilter filter)
        {
            // Checks one account against one junket. The junket must be active at WGDB.Now,
            // meaning JU_DATE_FROM <= now < JU_DATE_TO. The account must have been created
            // strictly after the junket started, must not be a virtual cashier account, and must
            // have a holder level above 0, where a NULL level counts as 0.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<bool> selectResults = null;
                RepositoryResult<bool> repositoryResult = new RepositoryResult<bool>();
                try
                {
                    querySql.AppendLine("     SELECT   1                                    ");
                    querySql.AppendLine("       FROM   ACCOUNTS                             ");
                    querySql.AppendLine(" INNER JOIN   JUNKETS                              ");
                    querySql.AppendLine("         ON   JU_ID = @pJunket                     ");
                    querySql.AppendLine("        AND   JU_DATE_FROM <= @pDateNow            ");
                    querySql.AppendLine("        AND   JU_DATE_TO > @pDateNow               ");
                    // For a junket running from day 1 to day 10, checked on day 5, an account
                    // created on day 3 matches, while one created exactly at the junket's start
                    // does not; from day 10 on, no account matches.
                    querySql.AppendLine("      WHERE   AC_CREATED > JU_DATE_FROM            ");
                    querySql.AppendLine("        AND   AC_ACCOUNT_ID = @pAccountId          ");
                    querySql.AppendLine("        AND   (AC_TYPE <>  @pAccountVirtualCashier ");
                    querySql.AppendLine("        AND     ISNULL(AC_HOLDER_LEVEL, 0) > 0)    ");


                    var parameters = new
                    {
                        pJunket = filter.JunketId,
                        pDateNow = WGDB.Now,
                        pAccountId = filter.AccountId,
                        pAccountVirtualCashier = AccountType.ACCOUNT_VIRTUAL_CASHIER,
                    };

                    // SELECT 1 produces a row only when every condition holds; the scalar is read
                    // as bool and its Values are passed into the result.
                    selectResults = DataAdapterManager.ExecuteScalar<bool>(querySql.ToString(), parameters, Transaction);
                    repositoryResult.SetSuccess(selectResults.Values);
                    repositoryResult.SetSuccess();
                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, filter);
        }

    }

    #endregion
}
