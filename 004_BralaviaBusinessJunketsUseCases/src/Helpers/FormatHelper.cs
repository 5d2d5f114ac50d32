using System;
using System.Globalization;
using System.Threading;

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
            // The clone is needed because the culture's format info may be read-only; the time
            // separator is forced to ":".
            DateTimeFormatInfo dateTimeFormat = (DateTimeFormatInfo)Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone();
            dateTimeFormat.TimeSeparator = ":";

            result = value.ToString("yyyy/MM/dd HH:mm:ss", dateTimeFormat);
            // The "/" in the pattern uses the culture's date separator, so the literal can differ
            // by culture.
            result = "CAST('" + result + "' AS DATETIME)";

            return result;
        }
    }
}
