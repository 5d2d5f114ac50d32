/*
 * Reads and updates commission settings kept in JUNKETS_COMMISSIONS, where each row holds a type,
 * a fixed and a variable value, and a validity range. Commissions can be looked up by commission
 * id, by junket id, or by flyer id through a join to JUNKETS_FLYERS, and Update rewrites many rows
 * in one batch call. Every method runs inside the inherited Execute on the current Transaction and
 * catches its own exceptions. On an exception it writes only the message to the log and returns
 * the RepositoryResult without SetSuccess having run, so a failing query does not throw out of the
 * lambda.
 */
using System;
using System.Text;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Extensions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsComissions;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using System.Collections.Generic;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    #region <JunketsCommissionsRepository>

    /// <summary>
    /// JunketsCommissionsRepository
    /// </summary>

    public class JunketsCommissionsRepository : RepositoryWrite<JunketsCommissions>, IJunketsCommissionsRepository
    {
        /// <summary>
        /// GetById
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsCommissions> GetById(JunketsCommissions model)
        {
            // As in the other lookups by id, the columns and table come from the entity's type
            // metadata and only the jc_id filter is written out; model is read directly rather
            // than through m.
            return Execute(m =>
            {

                StringBuilder querySql = new StringBuilder();
                QueryResult<JunketsCommissions> selectResults = null;
                RepositoryResult<JunketsCommissions> repositoryResult = new RepositoryResult<JunketsCommissions>();
                try
                {

                    querySql.AppendLine("SELECT " + DataAdapterManager.TypeMeta.AllNameColumns.ColumnList() + " ");
                    querySql.AppendLine("FROM " + DataAdapterManager.TypeMeta.TableName + " ");
                    querySql.AppendLine("WHERE jc_id=@pId");
                    var parameters = new
                    {
                        pId = model.Id
                    };
                    selectResults = DataAdapterManager.Query<JunketsCommissions>(querySql.ToString(), parameters, Transaction);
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
        /// GetByJunketId
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsCommissions> GetByJunketId(GetJunketsCommissionsByJunketIdFilter filter)
        {
            // Returns every commission row configured for one junket, using the fixed column list
            // below; JC_JUNKET_ID itself is not selected, so rows carry their own id, type, values
            // and dates but not the junket they belong to.
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<JunketsCommissions> selectResults = null;
                RepositoryResult<JunketsCommissions> repositoryResult = new RepositoryResult<JunketsCommissions>();
                try
                {
                    querySql.AppendLine("      SELECT   JC_ID                                                               ");
                    querySql.AppendLine("             , JC_TYPE                                                             ");
                    querySql.AppendLine("             , JC_FIXED_VALUE                                                      ");
                    querySql.AppendLine("             , JC_VARIABLE_VALUE                                                   ");
                    querySql.AppendLine("             , JC_DATE_FROM                                                        ");
                    querySql.AppendLine("             , JC_DATE_TO                                                          ");
                    querySql.AppendLine("             , JC_CREATION                                                         ");
                    querySql.AppendLine("             , JC_UPDATE                                                           ");
                    querySql.AppendLine("        FROM   JUNKETS_COMMISSIONS                                                 ");
                    querySql.AppendLine("       WHERE   JC_JUNKET_ID = @pJunketId;                                          ");


                    var parameters = new
                    {
                        pJunketId = filter.JunketId
                    };
                    selectResults = DataAdapterManager.Query<JunketsCommissions>(querySql.ToString(), parameters, Transaction);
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
        /// Replaces the base batch update. For each commission matched by JC_ID it sets type, fixed
        /// and variable value, date range and update stamp, while JC_CREATION and any unlisted
        /// column keep their stored values.
        /// </summary>
        public override RepositoryResult Update(IEnumerable<JunketsCommissions> entities)
        {
            // The lambda receives entities as m and casts it back to
            // IEnumerable<JunketsCommissions> for BatchUpdate, so it must only ever be given that
            // sequence.
            return Execute<JunketsCommissions>(m =>
            {
                StringBuilder querySql = new StringBuilder();
                RepositoryResult<JunketsCommissions> repositoryResult = new RepositoryResult<JunketsCommissions>();
                try
                {

                    querySql.AppendLine(" UPDATE   JUNKETS_COMMISSIONS                 ");
                    querySql.AppendLine("    SET   JC_TYPE           = @pType          ");
                    querySql.AppendLine("        , JC_FIXED_VALUE    = @pFixedValue    ");
                    querySql.AppendLine("        , JC_VARIABLE_VALUE = @pVariableValue ");
                    querySql.AppendLine("        , JC_DATE_FROM      = @pFrom          ");
                    querySql.AppendLine("        , JC_DATE_TO        = @pTo            ");
                    querySql.AppendLine("        , JC_UPDATE         = @pUpdate        ");
                    querySql.AppendLine("  WHERE   JC_ID             = @pComissionId   ");

                    // Each QueryParam pairs a placeholder name used in the statement above with
                    // the column it feeds. Keep Name in step with the @ placeholder and field with
                    // the column; pComissionId must keep the same spelling in both places, and
                    // JC_ID is the one that feeds the WHERE clause.
                    IEnumerable<QueryParam> allParams = new List<QueryParam>()
                    {
                          new QueryParam() { Name="pType", field="JC_TYPE"},
                          new QueryParam() { Name="pFixedValue", field="JC_FIXED_VALUE"},
                          new QueryParam() { Name="pVariableValue", field="JC_VARIABLE_VALUE"},
                          new QueryParam() { Name="pFrom", field="JC_DATE_FROM"},
                          new QueryParam() { Name="pTo", field="JC_DATE_TO"},
                          new QueryParam() { Name="pUpdate", field="JC_UPDATE"},
                          new QueryParam() { Name="pComissionId", field="JC_ID"},
                    };

                    DataAdapterManager.BatchUpdate(querySql.ToString(), allParams, (IEnumerable<JunketsCommissions>)m, Transaction);
                    // SetSuccess carries no values here, because an update returns no rows; the
                    // caller learns only that the batch finished without an exception.
                    repositoryResult.SetSuccess();
                }
                catch (Exception ex)
                {
                    Log.Write(Core.Adapters.Enums.LoggerEnums.LogLevel.Error, ex.Message);
                }
                return repositoryResult;
            }, entities);
        }


        public RepositoryResult<JunketsCommissions> GetCommissionsByFlyerId(GetCommissionsByFlyerIdFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder querySql = new StringBuilder();
                QueryResult<JunketsCommissions> selectResults = null;
                RepositoryResult<JunketsCommissions> repositoryResult = new RepositoryResult<JunketsCommissions>();
                try
                {
                    querySql.AppendLine("     SELECT   JC_ID                                         ");
                    querySql.AppendLine("            , JC_TYPE                                       ");
                    querySql.AppendLine("            , JC_FIXED_VALUE                                ");
                    querySql.AppendLine("            , JC_VARIABLE_VALUE                             ");
                    querySql.AppendLine("            , JC_DATE_FROM                                  ");
                    querySql.AppendLine("            , JC_DATE_TO                                    ");
                    querySql.AppendLine("            , JC_CREATION                                   ");
                    querySql.AppendLine("            , JC_UPDATE                                     ");
                    querySql.AppendLine("       FROM   JUNKETS_COMMISSIONS                           ");
                    querySql.AppendLine(" INNER JOIN   JUNKETS_FLYERS ON JC_JUNKET_ID = JF_JUNKET_ID ");
                    querySql.AppendLine("        AND   JF_ID = @pFlyerId                             ");
                    // The OR is evaluated after the join, so a row with JC_FIXED_VALUE 0 and
                    // JC_VARIABLE_VALUE 5 is kept and one with both at 0 is dropped, while rows of
                    // other junkets were already removed by the ON clause.
                    querySql.AppendLine("      WHERE   JC_FIXED_VALUE > 0                            ");
                    querySql.AppendLine("         OR   JC_VARIABLE_VALUE > 0                         ");

                    var parameters = new
                    {
                        pFlyerId = filter.FlyerId
                    };
                    selectResults = DataAdapterManager.Query<JunketsCommissions>(querySql.ToString(), parameters, Transaction);
                    repositoryResult.SetSuccess(selectResults.Values);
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
