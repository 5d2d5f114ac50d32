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
    /// Class that manages all operations related with the database regarding JUNKETS_FLYERS_FLAGS table
    /// </summary>
    public class JunketsFlyersFlagsRepository : RepositoryWrite<JunketsFlyersFlags>, IJunketsFlyersFlagsRepository
    {
        #region Public Methods

        /// <summary>
        /// Gets a JunketsFlyersFlags entry from database using Flyer Id and Flag Id as primary key
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsFlyersFlags> GetById(JunketsFlyersFlags model)
        {
            // Reads a single flyer-flag link by its composite key of flyer id and flag id. If the
            // query throws, the error is only logged and the result is returned without
            // SetSuccess, so callers must check the result state rather than expect an exception.
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<JunketsFlyersFlags> queryResult = null;
                RepositoryResult<JunketsFlyersFlags> repResult = new RepositoryResult<JunketsFlyersFlags>();

                try
                {
                    // Check parameters
                    if (model == null)
                    {
                        // A null model fails fast here. The exception is caught below, so it ends
                        // up logged, not thrown to the caller.
                        throw new ArgumentNullException("Error in Repository." + this.Name + ".GetById. Argument 'model' is null");
                    }

                    // Create query to select
                    qry.AppendLine("SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                    qry.AppendLine("FROM " + DataAdapterManager.TypeMeta.TableName + " ");
                    // Both key columns are required. Property names in the parameter object match
                    // these placeholders without the leading "p".
                    qry.AppendLine("WHERE jff_flyer_id=@pFlyerId AND jff_flag_id=@pFlagId");

                    // Execute select query
                    var parameters = new
                    {
                        FlyerId = model.FlyerId,
                        FlagId = model.FlagId
                    };
                    // The composite key normally yields zero or one row. An empty set is still
                    // stored as success, so "not found" shows as an empty Values list.
                    queryResult = DataAdapterManager.Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, model);
        }

        /// <summary>
        /// Gets the set of joint fyler-flags by flyer identifier.
        /// </summary>
        /// <param name="flyerId">The flyer identifier.</param>
        /// <returns></returns>
        public RepositoryResult<JunketsFlyersFlags> GetFlagsByFlyerId(long flyerId)
        {
            // Returns every flag linked to the flyer, whatever the flag type. An unknown flyer id
            // gives an empty successful result.
            return Execute(m =>
            {
                var qry = new StringBuilder();
                QueryResult<JunketsFlyersFlags> queryResult = null;
                var repoResult = new RepositoryResult<JunketsFlyersFlags>();

                try
                {
                    // Create query to select
                    qry.AppendLine(" SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                    qry.AppendLine("   FROM " + DataAdapterManager.TypeMeta.TableName + "                   ");
                    qry.AppendLine("   WHERE   JFF_FLYER_ID = @pFlyerId                                       ");

                    // Execute select query
                    var parameters = new
                    {
                        FlyerId = flyerId
                    };
                    // The flyerId passed to Execute is the argument the framework receives,
                    // separate from the captured variable used in the parameters.
                    queryResult = DataAdapterManager.Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repoResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repoResult;
            }, flyerId);
        }

        /// <summary>
        /// Deletes all JUNKETS_FLYERS_FLAGS rows related to a flag flyer
        /// </summary>
        /// <param name="flyerId"></param>
        /// <returns></returns>
        public RepositoryResult DeleteFlagsLinkedFlyer(long flyerId)
        {
            // Removes only the links whose flag has FL_TYPE 0. Links to flags of any other type
            // are left in place for this flyer.
            return Execute(() =>
            {
                StringBuilder qry = new StringBuilder();
                RepositoryResult repResult = new RepositoryResult();

                try
                {
                    // Create query
                    qry.AppendLine("     DELETE   FF                            ");
                    qry.AppendLine("       FROM   JUNKETS_FLYERS_FLAGS FF       ");
                    // The join with FLAGS exists only to filter by flag type. Without it the
                    // delete would clear every link of the flyer.
                    qry.AppendLine(" INNER JOIN   FLAGS F                       ");
                    qry.AppendLine("         ON   F.FL_FLAG_ID = FF.JFF_FLAG_ID ");
                    qry.AppendLine("      WHERE   FF.JFF_FLYER_ID = @pFlyerId   ");
                    qry.AppendLine("        AND   F.FL_TYPE       = @pType      ");

                    // Execute query
                    var parameters = new
                    {
                        FlyerId = flyerId,
                        Type = 0
                    };
                    DataAdapterManager.Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess();
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, flyerId);
        }
        #endregion
    }
}
