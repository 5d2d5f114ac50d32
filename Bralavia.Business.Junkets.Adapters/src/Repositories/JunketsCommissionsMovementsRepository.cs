/*
 * Reads commission movement rows from JUNKETS_COMMISSIONS_MOVEMENTS in four ways: by id, by
 * operation, whether an account has Activity movements after a given time, and whether it has any
 * Enrollment movement. Each public method hands its work to the inherited Execute and passes its
 * argument along. Inside, it builds SQL in a StringBuilder, binds values through an anonymous
 * object and runs the statement on DataAdapterManager within the current Transaction. It then
 * wraps what comes back in a RepositoryResult marked successful. None of these methods catch
 * exceptions themselves, so a failing query leaves the lambda through Execute.
 */
using System.Text;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Extensions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissionsMovements;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using System.Linq;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    #region <JunketsCommissionsMovementsRepository>

    /// <summary>
    /// JunketsCommissionsMovementsRepository
    /// </summary>

    public class JunketsCommissionsMovementsRepository : RepositoryWrite<JunketsCommissionsMovements>, IJunketsCommissionsMovementsRepository
    {
        /// <summary>
        /// GetById
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsCommissionsMovements> GetById(JunketsCommissionsMovements model)
        {
            // The column list and table name come from the entity's type metadata, so only the
            // jcm_id filter is written by hand; the lambda reads model directly and does not use
            // m.
            return Execute(m =>
            {

                StringBuilder querySql = new StringBuilder();
                QueryResult<JunketsCommissionsMovements> selectResults = null;
                RepositoryResult<JunketsCommissionsMovements> repositoryResult = new RepositoryResult<JunketsCommissionsMovements>();
                querySql.AppendLine("SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                querySql.AppendLine("FROM " + DataAdapterManager.TypeMeta.TableName + " ");
                querySql.AppendLine("WHERE jcm_id=@pId");
                var parameters = new
                {
                    pId = model.Id
                };
                selectResults = DataAdapterManager.Query<JunketsCommissionsMovements>(querySql.ToString(), parameters, Transaction);
                // Values is handed over unchanged, whether it holds no rows, one or several; no
                // row count is checked here.
                repositoryResult.SetSuccess(selectResults.Values);
                return repositoryResult;
            }, model);
        }

        /// <summary>
        /// GetJunketComissionsMovementsByOperationId
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsCommissionsMovements> GetJunketComissionsMovementsByOperationId(GetJunketComissionsMovementsByOperationIdFilter filter)
        {
            // Selects a fixed list of columns for every movement tied to one operation id; all
            // matching rows are returned, and JCM_ID is not among the selected columns.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<JunketsCommissionsMovements> selectResults = null;
                RepositoryResult<JunketsCommissionsMovements> repositoryResult = new RepositoryResult<JunketsCommissionsMovements>();


                querySql.AppendLine(" SELECT   JCM_ACCOUNT_ID                   ");
                querySql.AppendLine("        , JCM_FLYER_ID                     ");
                querySql.AppendLine("        , JCM_OPERATION_ID                 ");
                querySql.AppendLine("        , JCM_TYPE                         ");
                querySql.AppendLine("        , JCM_STATUS                       ");
                querySql.AppendLine("        , JCM_AMOUNT                       ");
                querySql.AppendLine("        , JCM_CREATION                     ");
                querySql.AppendLine("   FROM   JUNKETS_COMMISSIONS_MOVEMENTS    ");
                querySql.AppendLine("  WHERE   JCM_OPERATION_ID = @pOperationId ");

                var parameters = new
                {
                    pOperationId = filter.OperationId,
                };
                selectResults = DataAdapterManager.Query<JunketsCommissionsMovements>(querySql.ToString(), parameters, Transaction);
                repositoryResult.SetSuccess(selectResults.Values);
                return repositoryResult;
            }, filter);
        }

        /// <summary>
        /// HasVisitToday
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<bool> HasVisitToday(HasVisitsTodayFilter filter)
        {
            // Counts Activity movements of the account whose creation time is strictly after
            // filter.VisitDate, so a movement stamped exactly at VisitDate is not counted; which
            // span counts as today depends on the VisitDate the caller passes, for example the
            // start of the current day.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<bool> selectResults = null;
                RepositoryResult<bool> repositoryResult = new RepositoryResult<bool>();

                querySql.AppendLine(" SELECT   COUNT(1)                      ");
                querySql.AppendLine("   FROM   JUNKETS_COMMISSIONS_MOVEMENTS ");
                querySql.AppendLine("  WHERE   JCM_CREATION > @pDate         ");
                querySql.AppendLine("    AND   JCM_ACCOUNT_ID = @pAccountId  ");
                querySql.AppendLine("    AND   JCM_TYPE = @pType             ");

                var parameters = new
                {
                    pDate = filter.VisitDate,
                    pAccountId = filter.AccountId,
                    pType = CommissionType.Activity,
                };

                // The scalar is requested as bool and its Values are passed through as they are;
                // unlike HasEnrolledMovement, no comparison of the count happens in C#.
                selectResults = DataAdapterManager.ExecuteScalar<bool>(querySql.ToString(), parameters, Transaction);
                repositoryResult.SetSuccess(selectResults.Values);
                return repositoryResult;
            }, filter);
        }

        /// <summary>
        /// HasEnrolledMovement
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<bool> HasEnrolledMovement(HasEnrolledMovementFilter filter)
        {
            // Checks whether the account has any Enrollment movement at all, with no date limit,
            // by counting matching rows.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<int> selectResults = null;
                RepositoryResult<bool> repositoryResult = new RepositoryResult<bool>();

                querySql.AppendLine(" SELECT   COUNT(1)                      ");
                querySql.AppendLine("   FROM   JUNKETS_COMMISSIONS_MOVEMENTS ");
                querySql.AppendLine("  WHERE   JCM_ACCOUNT_ID = @pAccountId  ");
                querySql.AppendLine("    AND   JCM_TYPE = @pType             ");

                var parameters = new
                {
                    pAccountId = filter.AccountId,
                    pType = CommissionType.Enrollment,
                };

                // The count is read as int and turned into a bool here: FirstOrDefault gives 0
                // when Values is empty, so an empty result and a count of 0 both give false, while
                // a count of 2 gives true.
                selectResults = DataAdapterManager.ExecuteScalar<int>(querySql.ToString(), parameters, Transaction);
                repositoryResult.SetSuccess(selectResults.Values.FirstOrDefault() > 0);
                return repositoryResult;
            }, filter);


        }
    }

    #endregion
}
