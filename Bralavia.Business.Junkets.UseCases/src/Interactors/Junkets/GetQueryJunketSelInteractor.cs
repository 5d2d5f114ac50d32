/*
 * Builds, but does not run, a SQL SELECT over junkets inner-joined to their representatives and
 * returns the text in the Query field of a single output DTO. Each optional filter is appended
 * only when its request value is non-empty. The report type picks which date condition is added.
 * Request values are concatenated into the text as given, with no quotes added.
 */
using System;
using System.Text;
using Bralavia.Business.Junkets.Enums;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.Out;
using Bralavia.Core.Infrastructure.Interactors;
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Core.Infrastructure.DataAccess.Interfaces;

namespace Bralavia.Business.Junkets.UseCases.Interactors.Junkets
{
    public class GetQueryJunketSelInteractor : Interactor<GetQueryJunketSelInDto, GetQueryJunketSelOutDto>
    {
        public GetQueryJunketSelInteractor(IUnitOfWorkFactory unitOfWorkFactory)
                                   : base(unitOfWorkFactory)
        {
        }

        protected override void OnExecute(GetQueryJunketSelInDto request, IRequestResultBuilder<GetQueryJunketSelOutDto> response)
        {
            // AppendLine ends every fragment with a newline, and the padding inside each string
            // keeps keywords apart.
            StringBuilder opeSelect = new StringBuilder();

            opeSelect.AppendLine("     SELECT   JU_CODE                      ");
            opeSelect.AppendLine("            , JU_NAME                      ");
            opeSelect.AppendLine("            , JR_CODE                      ");
            opeSelect.AppendLine("            , JR_NAME                      ");
            opeSelect.AppendLine("            , JU_DATE_FROM                 ");
            opeSelect.AppendLine("            , JU_DATE_TO                   ");
            opeSelect.AppendLine("            , JU_ID                        ");
            opeSelect.AppendLine("       FROM   JUNKETS                      ");
            opeSelect.AppendLine(" INNER JOIN   JUNKETS_REPRESENTATIVES      ");
            opeSelect.AppendLine("         ON   JU_REPRESENTATIVE_ID = JR_ID ");
            
            // These two filters are appended before WHERE, so they become extra conditions of the
            // INNER JOIN's ON clause; with an inner join, rows that fail them are still dropped.
            if (!String.IsNullOrEmpty(request.RepresentativeCode))
            {
                opeSelect.AppendLine("    AND   JR_CODE = " + request.RepresentativeCode + " ");
            }
            if (!String.IsNullOrEmpty(request.RepresentativeName))
            {
                opeSelect.AppendLine("    AND   JR_NAME = " + request.RepresentativeName + " ");
            }
            // Always true, so every junket filter below can start with AND whether or not another
            // filter precedes it.
            opeSelect.AppendLine("      WHERE   1 = 1  ");
            
            if (!String.IsNullOrEmpty(request.JunketCode))
            {
                opeSelect.AppendLine("    AND   JU_CODE = " + request.JunketCode + " ");
            }
            if (!String.IsNullOrEmpty(request.JunketName))
            {
                opeSelect.AppendLine("    AND   JU_NAME = " + request.JunketName + " ");
            }
            
            // Report types other than the two cases below add no date condition at all.
            switch (request.JunketReportType)
            {
                // Keeps junkets whose range overlaps the requested one; e.g. a junket running 5 to
                // 20 with DateFrom 10 and DateTo 15 passes, since 20 > 10 and 5 < 15.
                case JunketReportType.withCommissionDateToOrBlank:
                    {
                        opeSelect.AppendLine("    AND   JU_DATE_TO > " + request.DateFrom + " ");

                        if (!String.IsNullOrEmpty(request.DateTo))
                        {
                            opeSelect.AppendLine("AND   JU_DATE_FROM < " + request.DateTo + " ");
                        }

                        break;
                    }
                // Only the start date is tested here: the junket must start on or after DateFrom
                // and, when DateTo is given, strictly before it.
                case JunketReportType.withFlyersFromDateParam:
                    {
                        opeSelect.AppendLine("    AND   JU_DATE_FROM >= " + request.DateFrom + " ");

                        if (!String.IsNullOrEmpty(request.DateTo))
                        {
                            opeSelect.AppendLine("AND   JU_DATE_FROM < " + request.DateTo + " ");
                        }
                        break;
                    }
            }

            // Newest start date first; ties are ordered by junket code, then representative code.
            opeSelect.AppendLine("   ORDER   BY JU_DATE_FROM DESC, JU_CODE, JR_CODE ");

            response.AddValue(new GetQueryJunketSelOutDto()
            {
                Query = opeSelect.ToString()
            });

            // Success is set unconditionally, because nothing is executed here.
            response.SetSuccess();
        }
    }
}
