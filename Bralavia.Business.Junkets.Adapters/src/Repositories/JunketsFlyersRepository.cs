/*
 * Reads and updates junket flyer rows, joining junkets, promotions, flags and account flags to
 * answer flyer lookups and validity checks. Each public method builds its SQL in a StringBuilder
 * inside the base Execute wrapper, runs it on the repository's current Transaction, and wraps the
 * rows or a count in a RepositoryResult. Reads that must return the extended entity with promotion
 * or flag columns use a separately constructed adapter typed for JunketsFlyersExt, while the
 * others use the repository's own adapter. Every method logs an exception's message and returns
 * without rethrowing.
 */
using Bralavia.Business.Junkets.Domain.Entities;
using Bralavia.Business.Junkets.Domain.Entities.Filters.JunketsFlyers;
using System;
using System.Linq;
using System.Text;
using Bralavia.Business.Junkets.Interfaces.Repositories;
using Bralavia.Core.Infrastructure.DataAccess.Repositories;
using Bralavia.Core.Adapters.Enums;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Base;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces.Helpers;
using Bralavia.Constants.Legacy;
using Bralavia.Database;

namespace Bralavia.Business.Junkets.Adapters.Repositories
{
    /// <summary>
    /// Class that manages all operations related with the database regarding JUNKETS_FLYERS table
    /// </summary>
    public class JunketsFlyersRepository : RepositoryWrite<JunketsFlyers>, IJunketsFlyersRepository
    {
        #region Public Methods

        /// <summary>
        /// Gets a JunketsFlyersExt entry from database using Id as primary key
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsFlyersExt> GetJunketFlyerById(JunketsFlyersExt model)
        {
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<JunketsFlyersExt> queryResult = null;
                RepositoryResult<JunketsFlyersExt> repResult = new RepositoryResult<JunketsFlyersExt>();

                try
                {
                    //  IDs
                    //  SOURCE
                    //      - JUNKETS_FLYERS
                    //      - PROMOTIONS    
                    //  OUTPUT
                    //      - JUNKETS_FLYERS

                    // Create query to select
                    qry.AppendLine("    SELECT   JF_ID                                 ");
                    qry.AppendLine("           , JF_JUNKET_ID                          ");
                    // ISNULL turns a flyer without a promotion into promotion id 0, the same value
                    // Update writes when PromotionId is null.
                    qry.AppendLine("           , ISNULL(JF_PROMOTION_ID, 0) AS JF_PROMOTION_ID ");
                    qry.AppendLine("           , JF_CODE                               ");
                    qry.AppendLine("           , JF_NUM_CREATED                        ");
                    qry.AppendLine("           , JF_ALLOW_REUSE                        ");
                    qry.AppendLine("           , JF_COMMENT                            ");
                    qry.AppendLine("           , JF_SHOW_POP_UP                        ");
                    qry.AppendLine("           , JF_TEXT_POP_UP                        ");
                    qry.AppendLine("           , JF_PRINT_VOUCHER                      ");
                    qry.AppendLine("           , JF_TITLE_VOUCHER                      ");
                    qry.AppendLine("           , JF_TEXT_VOUCHER                       ");
                    qry.AppendLine("           , JF_PRINT_TEXT_PROMOTION               ");
                    qry.AppendLine("           , JF_TEXT_PROMOTION                     ");
                    qry.AppendLine("           , JF_CREATION                           ");
                    qry.AppendLine("           , JF_UPDATE                             ");
                    qry.AppendLine("           , PM_NAME                               ");
                    qry.AppendLine("      FROM   JUNKETS_FLYERS F                      ");
                    // A LEFT JOIN keeps flyers that have no promotion or whose promotion row is
                    // missing; PM_NAME is then null.
                    qry.AppendLine(" LEFT JOIN   PROMOTIONS P                          ");
                    qry.AppendLine("        ON   P.PM_PROMOTION_ID = F.JF_PROMOTION_ID ");
                    qry.AppendLine("     WHERE   JF_ID = @pId;                         ");
                    
                    // Execute select query
                    var parameters = new
                    {
                        Id = model.Id
                    };

                    // A new adapter typed for JunketsFlyersExt maps these rows, including PM_NAME,
                    // to the extended entity; the repository's own adapter yields JunketsFlyers,
                    // as in GetFlyersToJunket.
                    queryResult = new DataAdapterManager<JunketsFlyersExt>().Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    // If the query throws, only the message is logged and SetSuccess is skipped.
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, model);
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Updates a Junkets flyer object
        /// </summary>
        /// <param name="model">Junkets flyer object</param>
        /// <returns>Update result</returns>
        public override RepositoryResult Update(JunketsFlyers model)
        {
            // Overrides the base Update so that only the listed editable columns are written.
            return Execute(() =>
            {
                var qry = new StringBuilder();
                var repResult = new RepositoryResult();

                try
                {                    
                    // Create query
                    qry.AppendLine(" UPDATE   JUNKETS_FLYERS                                 ");
                    // JF_JUNKET_ID, JF_CODE and JF_CREATION are not in the SET list, so a flyer's
                    // junket, code and creation time stay as they were.
                    qry.AppendLine("    SET   JF_PROMOTION_ID         = @pPromotionId        ");
                    qry.AppendLine("        , JF_NUM_CREATED          = @pNumCreated         ");                    
                    qry.AppendLine("        , JF_ALLOW_REUSE          = @pAllowReuse         ");
                    qry.AppendLine("        , JF_COMMENT              = @pComment            ");
                    qry.AppendLine("        , JF_SHOW_POP_UP          = @pShowPopUp          ");
                    qry.AppendLine("        , JF_TEXT_POP_UP          = @pTextPopUp          ");
                    qry.AppendLine("        , JF_PRINT_VOUCHER        = @pPrintVoucher       ");
                    qry.AppendLine("        , JF_TITLE_VOUCHER        = @pTitleVoucher       ");
                    qry.AppendLine("        , JF_TEXT_VOUCHER         = @pTextVoucher        ");
                    qry.AppendLine("        , JF_PRINT_TEXT_PROMOTION = @pPrintTextPromotion ");
                    qry.AppendLine("        , JF_TEXT_PROMOTION       = @pTextPromotion      ");
                    // JF_UPDATE takes model.Update as given; no time is generated here, so the
                    // caller must set it.
                    qry.AppendLine("        , JF_UPDATE               = @pUpdate             ");
                    qry.AppendLine("  WHERE   JF_ID                   = @pFlyerId            ");

                    // Execute query
                    var parameters = new
                    {
                        PromotionId = model.PromotionId ?? 0,
                        NumCreated = model.NumCreated,                        
                        AllowReuse = model.AllowReuse,
                        Comment = model.Comment,
                        ShowPopUp = model.ShowPopUp,
                        TextPopUp = model.TextPopUp,
                        PrintVoucher = model.PrintVoucher,
                        TitleVoucher = model.TitleVoucher,
                        TextVoucher = model.TextVoucher,
                        PrintTextPromotion = model.PrintTextPromotion,
                        TextPromotion = model.TextPromotion,
                        Update = model.Update,
                        FlyerId = model.Id
                    };
                    // A null PromotionId is written as 0, so this update and GetJunketFlyerById's
                    // ISNULL agree on 0 meaning no promotion. The statement goes through Query and
                    // the affected row count is not read, so an Id that matches no row still
                    // reaches SetSuccess.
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
            }, model);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true or false when the flyer code has been used before.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<bool> ExistCodeFlyer(ExistCodeFlyerFilter filter)
        {
            // Counts flyers carrying filter.Code and turns the count into a bool that is true
            // above zero.
            return Execute(m =>
            {
                StringBuilder qryStr = new StringBuilder();
                QueryResult<int> queryResult = null;
                RepositoryResult<bool> repResult = new RepositoryResult<bool>();

                try
                {
                    qryStr.AppendLine("     SELECT   COUNT(1)                ");
                    qryStr.AppendLine("       FROM   JUNKETS_FLYERS          ");
                    // With IsActiveJunket set, the inner join keeps only flyers whose junket is
                    // running at @pNow: started at or before it and ending strictly after it. For
                    // a junket from day 1 to day 10, a check on day 9 counts the flyer, while a
                    // check at the exact end on day 10 counts nothing.
                    if (filter.IsActiveJunket)
                    {
                        qryStr.AppendLine(" INNER JOIN   JUNKETS                 ");
                        qryStr.AppendLine("         ON   JU_ID = JF_JUNKET_ID    ");
                        qryStr.AppendLine("        AND   JU_DATE_FROM <= @pNow   ");
                        qryStr.AppendLine("        AND   JU_DATE_TO > @pNow      ");
                    }
                    qryStr.AppendLine("      WHERE   JF_CODE = @pCode        ");

                    // Now is always sent, even when the junket join is left out and no @pNow
                    // placeholder appears; WGDB.Now supplies the reference time.
                    var parameters = new
                    {
                        Code = filter.Code,
                        Now = WGDB.Now
                    };

                    queryResult = DataAdapterManager.ExecuteScalar<int>(qryStr.ToString(), parameters, Transaction);

                    // FirstOrDefault yields 0 when no value comes back, so an empty result reads
                    // as false; a count of 2, for a code used by two flyers, reads as true.
                    repResult.SetSuccess(queryResult.Values.FirstOrDefault() > 0);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                return repResult;
            }, filter);
        }

        /// <summary>
        /// Gets the flyers of a Junket.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsFlyers> GetFlyersToJunket(SetFlyersToJunketFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder qryStr = new StringBuilder();
                QueryResult<JunketsFlyers> queryResult = null;
                RepositoryResult<JunketsFlyers> repResult = new RepositoryResult<JunketsFlyers>();

                try
                {
                    // Get all flyers related to the Junket
                    qryStr.AppendLine("       SELECT   JF_ID                                          ");
                    // Only id, code and comment are selected, so other properties of the returned
                    // JunketsFlyers are not filled from this query.
                    qryStr.AppendLine("              , JF_CODE                                        ");
                    qryStr.AppendLine("              , JF_COMMENT                                     ");
                    qryStr.AppendLine("         FROM   JUNKETS_FLYERS JF                              ");
                    // The inner join drops flyers whose JF_JUNKET_ID has no JUNKETS row; the
                    // filter is on JU_ID, which the join makes equal to JF_JUNKET_ID.
                    qryStr.AppendLine("   INNER JOIN   JUNKETS JU ON JU.JU_ID = JF.JF_JUNKET_ID       ");
                    qryStr.AppendLine("        WHERE   JU_ID = @pJunketId                             ");

                    // Parameters
                    var parameters = new
                    {
                        JunketId = filter.JunketId
                    };

                    // Get Flyers
                    queryResult = DataAdapterManager.Query(qryStr.ToString(), parameters, Transaction);

                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                return repResult;
            }, filter);
        }
        /// <summary>
        /// Gets the most recent junket flyer with the given code, for a junket active in the given period and flagged with the given type
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RepositoryResult<JunketsFlyersExt> GetJunketFlyerByJunketCode(GetJunketFlyerByJunketCodeFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<JunketsFlyersExt> queryResult = null;
                RepositoryResult<JunketsFlyersExt> repResult = new RepositoryResult<JunketsFlyersExt>();

                try
                {
                    //  IDs
                    //      JunketFlyerId, JunketId, PromotionId
                    //  INPUTS
                    //      -- DateFrom, DateTo, FlyerType, Code
                    //  SOURCE
                    //      - JUNKETS_FLYERS
                    //      - JUNKETS
                    //      - FLAGS
                    //  OUTPUT
                    //      - JUNKETS_FLYERS

                    // Create query to select
                    qry.AppendLine("    SELECT TOP 1   JF_ID                         ");
                    // FL_FLAG_ID comes from the FLAGS join, which is one reason the extended
                    // entity is the result type.
                    qry.AppendLine("                 , JF_JUNKET_ID                  ");
                    qry.AppendLine("                 , FL_FLAG_ID                    ");
                    qry.AppendLine("                 , JF_ALLOW_REUSE                ");
                    qry.AppendLine("                 , JF_SHOW_POP_UP                ");
                    qry.AppendLine("                 , JF_TEXT_POP_UP                ");
                    qry.AppendLine("                 , JF_PRINT_VOUCHER              ");
                    qry.AppendLine("                 , JF_TITLE_VOUCHER              ");
                    qry.AppendLine("                 , JF_TEXT_VOUCHER               ");
                    // Unlike GetJunketFlyerById, JF_PROMOTION_ID is read without ISNULL here, so a
                    // flyer without a promotion gives a null column.
                    qry.AppendLine("                 , JF_PROMOTION_ID               ");
                    qry.AppendLine("                 , JF_PRINT_TEXT_PROMOTION       ");
                    qry.AppendLine("                 , JF_TEXT_PROMOTION             ");
                    qry.AppendLine("      FROM         JUNKETS_FLYERS                ");                    
                    qry.AppendLine("     INNER   JOIN  JUNKETS                       ");
                    qry.AppendLine("        ON         JF_JUNKET_ID =  JU_ID         ");
                    // The junket must start on or before DateFrom and end strictly after DateTo,
                    // so the whole requested period lies inside it; with a junket from day 1 to
                    // day 10, a period from day 2 to day 9 matches, while one ending on day 10
                    // does not.
                    qry.AppendLine("       AND         JU_DATE_FROM <= @pDateFrom    ");
                    qry.AppendLine("       AND         JU_DATE_TO > @pDateTo         ");
                    qry.AppendLine("     INNER   JOIN  FLAGS                         ");
                    // Flags are matched through FL_RELATED_ID to the flyer id and limited to
                    // FlyerType; a flyer with no such flag is dropped, and one with several such
                    // flags yields several rows before TOP 1 applies.
                    qry.AppendLine("        ON         JF_ID =  FL_RELATED_ID        ");
                    qry.AppendLine("       AND         FL_RELATED_TYPE = @pFlyerType ");
                    qry.AppendLine("     WHERE         JF_CODE =  @pCode             ");
                    // TOP 1 with JU_CREATION DESC keeps the row from the most recently created
                    // junket when a code occurs in more than one; ties on JU_CREATION leave the
                    // choice to the database.
                    qry.AppendLine("  ORDER BY         JU_CREATION DESC              ");

                    // Execute select query
                    var parameters = new
                    {
                        DateFrom = filter.DateFrom,
                        DateTo = filter.DateTo,
                        FlyerType = filter.FlyerType,
                        Code = filter.Code
                    };
                    // As in GetJunketFlyerById, a new adapter typed for JunketsFlyersExt maps the
                    // extra columns.
                    queryResult = new DataAdapterManager<JunketsFlyersExt>().Query(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess(queryResult.Values);
                }
                catch (Exception ex)
                {
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, filter);
        }

        /// <summary>
        /// Verifies if an account contains valid flyer flags for the given period of time.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>True if account has valid flyer flag, False otherwise.</returns>
        public RepositoryResult<bool> AccountHasValidFlyerFlag(AccountHasValidFlyerFlagFilter filter)
        {
            return Execute(m =>
            {
                StringBuilder qry = new StringBuilder();
                QueryResult<int> queryResult = null;
                RepositoryResult<bool> repResult = new RepositoryResult<bool>();

                try
                {
                    // Create query to select
                    qry.AppendLine("     SELECT   COUNT(1)\t\t\t\t\t\t\t\t\t\t\t  ");
                    // Counts account flags that match flyer flags of junkets covering the
                    // requested period; the bool is true for any count above zero.
                    qry.AppendLine("       FROM   JUNKETS_FLYERS\t\t\t\t\t\t\t\t  ");
                    qry.AppendLine(" INNER JOIN   JUNKETS                        ");
                    qry.AppendLine("         ON   JU_ID = JF_JUNKET_ID           ");
                    // Same period test as GetJunketFlyerByJunketCode: junket start on or before
                    // DateFrom, end strictly after DateTo.
                    qry.AppendLine("        AND   JU_DATE_FROM <= @pDateFrom\t\t  ");
                    qry.AppendLine("        AND   JU_DATE_TO > @pDateTo          ");
                    qry.AppendLine(" INNER JOIN   FLAGS \t\t\t\t\t\t\t\t\t        ");
                    qry.AppendLine("         ON   FL_RELATED_ID = JF_ID    \t\t\t");
                    // An account flag counts when it carries a flag linked to a junket flyer,
                    // belongs to filter.AccountId and is not canceled; the related type and status
                    // values are fixed in the parameters, not taken from the filter.
                    qry.AppendLine(" INNER JOIN   ACCOUNT_FLAGS                  ");
                    qry.AppendLine("         ON   FL_FLAG_ID = AF_FLAG_ID        ");
                    qry.AppendLine("        AND   FL_RELATED_TYPE = @pFlyerType  ");
                    qry.AppendLine("        AND   AF_STATUS <> @pFlagStatus      ");
                    qry.AppendLine("        AND   AF_ACCOUNT_ID = @pAccountId\t  ");
                    // When AddCurrent is false, the flag in filter.FlagId is left out, so only the
                    // account's other flyer flags are counted. If the account's only non-canceled
                    // flyer flag is 7 and FlagId is 7, the count is 1 with AddCurrent true and 0
                    // without it, giving true and false.
                    if (!filter.AddCurrent)
                    {
                        qry.AppendLine("        AND   AF_FLAG_ID <> @pFlagId \t\t\t\t");
                    }

                    // Execute select query
                    var parameters = new
                    {
                        DateFrom = filter.DateFrom,
                        DateTo = filter.DateTo,
                        FlyerType = AccountFlags.RelatedTypes.JUNKETS_FLYER,
                        FlagStatus = ACCOUNT_FLAG_STATUS.CANCELED,
                        FlagId = filter.FlagId,
                        AccountId = filter.AccountId
                    };
                    // ExecuteScalar returns the count; FirstOrDefault gives 0, and so false, when
                    // no value comes back.
                    queryResult = DataAdapterManager.ExecuteScalar<int>(qry.ToString(), parameters, Transaction);

                    // Assign the result value to the repository result
                    repResult.SetSuccess(queryResult.Values.FirstOrDefault() > 0);
                }
                catch (Exception ex)
                {
                    // On failure only the message is logged and SetSuccess is skipped.
                    Log.Write(LoggerEnums.LogLevel.ERROR, ex.Message);
                }

                // Return the result
                return repResult;
            }, filter);
        }

        #endregion
    }
}
