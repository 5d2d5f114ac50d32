using System;
using System.Globalization;

namespace Bralavia.Business.Junkets.UseCases.Helpers
{
    /// <summary>
    /// Builds SQL date literals as text.
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// Format date for insert, update or query on DataBase
        /// </summary>
        public static string FormatDateDB(DateTime value)
        {
            string result;
            // The clone is needed because the invariant culture's format info is read-only; the time
            // separator is forced to ":". The invariant culture keeps the Gregorian calendar and "/".
            DateTimeFormatInfo dateTimeFormat = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            dateTimeFormat.TimeSeparator = ":";

            result = value.ToString("yyyy/MM/dd HH:mm:ss", dateTimeFormat);
            result = "CAST('" + result + "' AS DATETIME)";

            return result;
        }
    }
}
