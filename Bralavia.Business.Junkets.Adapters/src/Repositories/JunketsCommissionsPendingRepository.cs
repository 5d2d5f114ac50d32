/*
 * Reads rows of the pending junket commissions table through the base repository's Execute wrapper
 * and data adapter. GetById selects every mapped column for one id, while
 * GetBlockJunketsCommissionsPending reads a batch of at most 500 rows in ascending id order. Both
 * queries run on the repository's current Transaction. Both log an exception's message instead of
 * rethrowing it, so callers must inspect the returned result.
 */
using Bralavia.Business.Junkets.Domain.Entities;
using System;
using System.Text;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Extensions;
using Bralavia.Core.Adapters.Enums;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    /// <summary>
    /// Class that manages all operations related with the database regarding JUNKETS_COMMISSIONS_PENDING table
    /// </summary>
    public class JunketsCommissionsPendingRepository : RepositoryWrite<JunketsCommissionsPending>, IJunketsCommissionsPendingRepository
    {
        #region Public Methods

        /// <summary>
        /// Gets a JunketsCommissionsPending entry from database using Id as primary key
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsCommissionsPending> GetById(JunketsCommissionsPending model)
        {
            // The lambda ignores its m argument and reads the captured model, which is also handed
            // to Execute as its second argument.
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<JunketsCommissionsPending> queryResult = null;
                RepositoryResult<JunketsCommissionsPending> repResult = new RepositoryResult<JunketsCommissionsPending>();

                try
                {
                    // Create query to select
                    qry.AppendLine("SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                    // The table name, like the column list above it, comes from the adapter's type
                    // metadata, so the select follows the entity mapping rather than a fixed
                    // column list.
                    qry.AppendLine("FROM " + DataAdapterManager.TypeMeta.TableName + " ");
                    qry.AppendLine("WHERE jcp_id=@pId");

                    // Execute select query
                    var parameters = new
                    {
                        pId = model.Id
                    };
                    queryResult = DataAdapterManager.Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    // On any exception only the message is logged; SetSuccess has not been called,
                    // so the result goes back in whatever state its constructor gave it.
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, model);
        }

        /// <summary>
        /// Gets Junkets Commissions Pending RepositoryResult.
        /// </summary>
        public RepositoryResult<JunketsCommissionsPending> GetBlockJunketsCommissionsPending()
        {
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<JunketsCommissionsPending> queryResult = null;
                RepositoryResult<JunketsCommissionsPending> repResult = new RepositoryResult<JunketsCommissionsPending>();

                try
                {
                    // TOP 500 with ORDER BY JCP_ID ASC returns the lowest ids first; with 1,200
                    // pending rows a call yields the 500 smallest ids, and a second call returns
                    // the same 500 unless some of them have been removed from the table.
                    qry.AppendLine("   SELECT   TOP 500 JCP_ID              ");
                    qry.AppendLine("          , JCP_ACCOUNT_ID              ");
                    qry.AppendLine("          , JCP_DATETIME                ");
                    qry.AppendLine("     FROM   JUNKETS_COMMISSIONS_PENDING ");
                    qry.AppendLine(" ORDER BY   JCP_ID ASC                  ");

                    // This overload passes no parameter object because the query has no
                    // placeholders.
                    queryResult = DataAdapterManager.Query(qry.ToString(), Transaction);

                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                return repResult;
            }, new JunketsCommissionsPending());
        }

        #endregion
    }
}
