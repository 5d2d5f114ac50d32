/*
 * Reads and updates junket representative rows with hand-built SQL. Values are bound through
 * anonymous-object parameters and run through DataAdapterManager on the Transaction member. Each
 * public method builds its query inside a lambda handed to Execute along with its filter or
 * entity. It wraps the outcome in a RepositoryResult and calls SetSuccess only after the query
 * returns. On an exception it logs the message and returns the result without calling SetSuccess.
 * Most lookups match JR_CODE, while IsEnabled matches JR_ID and one method goes through a junket
 * id. The two full-row reads join junkets, flyers, commission movements and accounts to total each
 * representative's commission amounts.
 */
using System;
using System.Text;
using System.Linq;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using LogLevel = Bralavia.Core.Adapters.Enums.LoggerEnums.LogLevel;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsRepresentatives;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    /// <summary>
    /// Each method builds a fresh StringBuilder, parameter object and result. Calls therefore share
    /// only the DataAdapterManager, Transaction and Log members they use.
    /// </summary>
    public class JunketsRepresentativesRepository : RepositoryWrite<JunketsRepresentatives>, IJunketsRepresentativesRepository
    {
        /// <summary>
        /// Answers whether any row carries the given code. COUNT(1) comes back as a scalar, and
        /// FirstOrDefault turns an empty value list into 0. So no match gives false, and two rows
        /// with the same code, count 2, still give true.
        /// </summary>
        public RepositoryResult<bool> ExistsJunketRepresentative(ExistsJunketsRepresentativesFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<int> queryResult = null;
                RepositoryResult<bool> result = new RepositoryResult<bool>();

                try
                {
                    sql.AppendLine(" SELECT   COUNT(1)                      ");
                    sql.AppendLine("   FROM   JUNKETS_REPRESENTATIVES       ");
                    sql.AppendLine("  WHERE   JR_CODE = @pCode              ");

                    var parameters = new
                    {
                        pCode = filter.Code
                    };

                    queryResult = DataAdapterManager.ExecuteScalar<int>(sql.ToString(), parameters, Transaction);

                    result.SetSuccess(queryResult.Values.FirstOrDefault() > 0);
                }
                catch (Exception ex)
                {
                    // Only the message is logged and the exception is not rethrown, so the caller
                    // gets back a result on which SetSuccess was never called.
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }

        /// <summary>
        /// Overwrites name, internal flag, status, deposit amount, comment and update stamp on
        /// every row whose JR_CODE equals the entity's Code. JR_ID and JR_CREATION stay as they
        /// are. Unlike the other methods, its lambda takes no argument, and the entity rather than
        /// a filter is passed to Execute.
        /// </summary>
        public RepositoryResult UpdateJunketRepresentativeByCode(JunketsRepresentatives junketRepresentative)
        {
            return Execute(() =>
            {
                StringBuilder sql = new StringBuilder();
                RepositoryResult result = new RepositoryResult();

                try
                {
                    sql.AppendLine("  UPDATE   JUNKETS_REPRESENTATIVES                  ");
                    sql.AppendLine("     SET   JR_NAME = @pName                         ");
                    sql.AppendLine("         , JR_INTERNAL = @pInternal                 ");
                    sql.AppendLine("         , JR_STATUS = @pStatus                     ");
                    // The stored deposit amount is written from the entity here. Both full-row
                    // reads instead return a computed sum under this column's name and do not
                    // select the stored value.
                    sql.AppendLine("         , JR_DEPOSIT_AMOUNT = @pDepositAmount      ");
                    sql.AppendLine("         , JR_COMMENT = @pComment                   ");
                    sql.AppendLine("         , JR_UPDATE = @pUpdate                     ");
                    sql.AppendLine("   WHERE   JR_CODE = @pCode                         ");

                    var parameters = new
                    {
                        pName = junketRepresentative.Name,
                        pInternal = junketRepresentative.Internal,
                        pStatus =  junketRepresentative.Status,
                        pDepositAmount = junketRepresentative.DepositAmount,
                        pComment = junketRepresentative.Comment,
                        pUpdate = junketRepresentative.Update,
                        pCode = junketRepresentative.Code
                    };

                    // The query's outcome is discarded, so a code that matches no row updates
                    // nothing and still reaches SetSuccess, exactly as a match would.
                    DataAdapterManager.Query(sql.ToString(), parameters, Transaction);

                    result.SetSuccess();
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, junketRepresentative);
        }

        /// <summary>
        /// Looks the representative up by JR_ID rather than by code and reads JR_STATUS as a bool
        /// scalar.
        /// </summary>
        public RepositoryResult<bool> IsEnabled(IsEnabledFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<bool> queryResult = null;
                RepositoryResult<bool> result = new RepositoryResult<bool>();

                try
                {
                    sql.AppendLine(" SELECT   JR_STATUS                  ");
                    sql.AppendLine("   FROM   JUNKETS_REPRESENTATIVES    ");
                    sql.AppendLine("  WHERE   JR_ID = @pRepresentativeId ");

                    var parameters = new
                    {
                        pRepresentativeId = filter.Id
                    };

                    queryResult = DataAdapterManager.ExecuteScalar<bool>(sql.ToString(), parameters, Transaction);

                    // Values is passed on as it is, without the FirstOrDefault step the
                    // COUNT-based methods apply. An id with no row still reaches SetSuccess with
                    // whatever the query returned.
                    result.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }

        /// <summary>
        /// Reports whether the representative has at least one junket whose date range covers the
        /// moment the query runs. Junkets that have ended or not yet started are not counted.
        /// </summary>
        public RepositoryResult<bool> HaveJunketAssociated(HaveJunketAssociatedFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<int> queryResult = null;
                RepositoryResult<bool> result = new RepositoryResult<bool>();

                try
                {
                    sql.AppendLine("   SELECT   COUNT(1)                                        ");
                    sql.AppendLine("     FROM   JUNKETS                                         ");
                    sql.AppendLine("    WHERE   JU_REPRESENTATIVE_ID = @pRepresentativeId       ");
                    // GETDATE() reads the database server's clock, not the application's. BETWEEN
                    // includes both ends, so a junket whose JU_DATE_TO equals that instant still
                    // counts.
                    sql.AppendLine("      AND   GETDATE() BETWEEN JU_DATE_FROM AND JU_DATE_TO   ");

                    // The parameter named for the representative id is filled from filter.Code and
                    // compared with JU_REPRESENTATIVE_ID, so the value in Code must match that
                    // column.
                    var parameters = new
                    {
                        pRepresentativeId = filter.Code
                    };

                    queryResult = DataAdapterManager.ExecuteScalar<int>(sql.ToString(), parameters, Transaction);
                    result.SetSuccess(queryResult.Values.FirstOrDefault() > 0);
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }

        /// <summary>
        /// Returns the representative with the given code, with a deposit amount totalled from
        /// commission movements across all its junkets and flyers. The LEFT JOINs keep a
        /// representative that has no junkets, flyers or movements. GROUP BY folds the
        /// one-row-per-movement join back into one row per representative.
        /// </summary>
        public RepositoryResult<JunketsRepresentatives> GetJunketRepresentativeByCode(GetJunketRepresentativeByCodeFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<JunketsRepresentatives> queryResult = null;
                RepositoryResult<JunketsRepresentatives> result = new RepositoryResult<JunketsRepresentatives>();

                try
                {
                    sql.AppendLine("    SELECT   JR_ID                                                                                                                     ");
                    sql.AppendLine("           , JR_CODE                                                                                                                   ");
                    sql.AppendLine("           , JR_NAME                                                                                                                   ");
                    sql.AppendLine("           , JR_INTERNAL                                                                                                               ");
                    sql.AppendLine("           , JR_STATUS                                                                                                                 ");
                    // The commission sum is aliased JR_DEPOSIT_AMOUNT, so it alone fills the entity's
                    // deposit amount. ISNULL maps a missing account to 0, so a movement with no
                    // account is summed; movements on virtual accounts are left out of the sum, and
                    // a representative with only those still shows, with 0.
                    sql.AppendLine("           , ISNULL(SUM(CASE WHEN ISNULL(AC_TYPE, 0) NOT IN(@pAccountVirtualCashier, @AccountVirtualTerminal) THEN JCM_AMOUNT END),0) AS JR_DEPOSIT_AMOUNT");
                    sql.AppendLine("           , JR_COMMENT                                                                                                                ");
                    sql.AppendLine("           , JR_CREATION                                                                                                               ");
                    sql.AppendLine("           , JR_UPDATE                                                                                                                 ");
                    sql.AppendLine("      FROM   JUNKETS_REPRESENTATIVES JR                                                                                                ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS J ON J.JU_REPRESENTATIVE_ID = JR.JR_ID                                                                            ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF.JF_JUNKET_ID = J.JU_ID                                                                            ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM.JCM_FLYER_ID = JF_ID                                                             ");
                    sql.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                                                                             ");
                    sql.AppendLine("     WHERE   JR_CODE = @pCode                                                                                                          ");
                    // Every selected non-aggregate column must appear here because SUM is
                    // selected. For one junket with two flyers, a movement of 100 on a non-virtual
                    // account and 40 on a virtual terminal join as two rows and sum to 100.
                    // JR.JR_DEPOSIT_AMOUNT is grouped, but only the computed alias is returned
                    // under that name.
                    sql.AppendLine("  GROUP BY   JR.JR_ID,JR.JR_CODE,JR.JR_NAME,JR.JR_INTERNAL,JR.JR_STATUS,JR.JR_DEPOSIT_AMOUNT,JR.JR_COMMENT,JR.JR_CREATION,JR.JR_UPDATE ");

                    // The SQL names the terminal parameter @AccountVirtualTerminal, with no p
                    // prefix, so this property must keep exactly that name for the value to bind.
                    var parameters = new
                    {
                        pCode = filter.Code,
                        pAccountVirtualCashier = AccountType.AccountVirtualCashier,
                        AccountVirtualTerminal = AccountType.AccountVirtualTerminal
                    };

                    queryResult = DataAdapterManager.Query(sql.ToString(), parameters, Transaction);

                    result.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }

        /// <summary>
        /// Lists representatives one row each, ordered by code, with the same computed deposit
        /// total as GetJunketRepresentativeByCode. Code and Name narrow the list only when they are
        /// non-empty, while Internal and Status are compared on every call. JR_COMMENT and
        /// JR_UPDATE are not selected, so those entity fields get no values from this query.
        /// </summary>
        public RepositoryResult<JunketsRepresentatives> GetAllJunketsRepresentatives(GetAllJunketsRepresentativesFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<JunketsRepresentatives> queryResult = null;
                RepositoryResult<JunketsRepresentatives> result = new RepositoryResult<JunketsRepresentatives>();

                try
                {
                    sql.AppendLine("    SELECT   JR_CODE                                                       ");
                    sql.AppendLine("           , JR_NAME                                                       ");
                    sql.AppendLine("           , JR_INTERNAL                                                   ");
                    sql.AppendLine("           , JR_STATUS                                                     ");
                    // The account types are written in as their integer values, unlike the
                    // parameters used by GetJunketRepresentativeByCode; as there, only the sum
                    // leaves out virtual accounts' movements.
                    sql.AppendLine($"           , ISNULL(SUM(CASE WHEN ISNULL(AC_TYPE, 0) NOT IN({(int)AccountType.AccountVirtualCashier}, {(int)AccountType.AccountVirtualTerminal}) THEN JCM_AMOUNT END),0) AS JR_DEPOSIT_AMOUNT");
                    sql.AppendLine("           , JR_CREATION                                                   ");
                    sql.AppendLine("           , JR_ID                                                         ");
                    sql.AppendLine("      FROM   JUNKETS_REPRESENTATIVES AS JR                                 ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS J ON J.JU_REPRESENTATIVE_ID = JR.JR_ID                ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS_FLYERS JF ON JF.JF_JUNKET_ID = J.JU_ID                ");
                    sql.AppendLine(" LEFT JOIN   JUNKETS_COMMISSIONS_MOVEMENTS JCM ON JCM.JCM_FLYER_ID = JF_ID ");
                    sql.AppendLine(" LEFT JOIN   ACCOUNTS AC ON JCM_ACCOUNT_ID = AC_ACCOUNT_ID                 ");
                    // 1 = 1 always holds, so every later condition can begin with AND whether or
                    // not an optional filter was appended.
                    sql.AppendLine("     WHERE   1 = 1                                                         ");

                    // A null or empty Code adds no condition, so all codes match. @pCode is still
                    // sent with the parameters but is then unused by the SQL.
                    if (!string.IsNullOrEmpty(filter.Code))
                    {
                        sql.AppendLine("       AND   JR_CODE = @pCode                                             ");
                    }

                    // Name is compared for equality, not as a pattern. A null or empty Name adds
                    // no condition, and @pName then goes unused.
                    if (!string.IsNullOrEmpty(filter.Name))
                    {
                        sql.AppendLine("       AND   JR_NAME = @pName                                             ");
                    }

                    // These two conditions are appended unconditionally. Whatever Internal and
                    // Status hold is compared as given, so one call cannot list rows with
                    // different values of either column.
                    sql.AppendLine("       AND   JR_INTERNAL = @pInternal                                       ");
                    sql.AppendLine("       AND   JR_STATUS = @pStatus                                           ");
                    // The grouping lists every selected plain column, as SUM requires, plus the
                    // stored JR_DEPOSIT_AMOUNT, which is not itself selected.
                    sql.AppendLine("  GROUP BY   JR.JR_CODE                                                     ");
                    sql.AppendLine("           , JR.JR_NAME                                                     ");
                    sql.AppendLine("           , JR.JR_INTERNAL                                                 ");
                    sql.AppendLine("           , JR.JR_STATUS                                                   ");
                    sql.AppendLine("           , JR.JR_DEPOSIT_AMOUNT                                           ");
                    sql.AppendLine("           , JR.JR_CREATION                                                 ");
                    sql.AppendLine("           , JR.JR_ID                                                       ");
                    sql.AppendLine("     ORDER   BY JR_CODE                                                     ");

                    var parameters = new
                    {
                        pCode = filter.Code,
                        pName = filter.Name,
                        pInternal = filter.Internal,
                        pStatus = filter.Status
                    };

                    queryResult = DataAdapterManager.Query(sql.ToString(), parameters, Transaction);

                    result.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }

        /// <summary>
        /// Finds the representative of one junket through JU_REPRESENTATIVE_ID. Only id, code and
        /// name are selected, so the entity's other fields get no values from this query.
        /// </summary>
        public RepositoryResult<JunketsRepresentatives> GetJunketRepresentativeByJunketId(GetJunketRepresentativeByJunketIdFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder sql = new StringBuilder();
                QueryResult<JunketsRepresentatives> queryResult = null;
                RepositoryResult<JunketsRepresentatives> result = new RepositoryResult<JunketsRepresentatives>();

                try
                {
                    sql.AppendLine("      SELECT   JR_ID                                            ");
                    sql.AppendLine("             , JR_CODE                                          ");
                    sql.AppendLine("             , JR_NAME                                          ");
                    sql.AppendLine("        FROM   JUNKETS_REPRESENTATIVES JR                       ");
                    // The INNER JOIN yields no row when the junket id is unknown or its
                    // representative id matches no representative. That empty result still reaches
                    // SetSuccess.
                    sql.AppendLine("  INNER JOIN   JUNKETS JU ON JU.JU_REPRESENTATIVE_ID = JR.JR_ID ");
                    sql.AppendLine("       WHERE   JU_ID = @pJunketId;                              ");

                    var parameters = new
                    {
                        pJunketId = filter.JunketId,
                    };

                    queryResult = DataAdapterManager.Query(sql.ToString(), parameters, Transaction);

                    result.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LogLevel.Error, ex.Message);
                }

                return result;
            }, filter);
        }
    }
}
