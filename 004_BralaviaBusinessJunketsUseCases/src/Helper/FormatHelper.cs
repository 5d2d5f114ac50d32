using System;
using System.Globalization;
using System.Threading;

namespace Bralavia.Business.Junkets.UseCases.Helper
{
    public static class FormatHelper
    {
        public static String FormatDateDB(DateTime value)
        {
            String _str_date;

            // The thread culture is cloned because the current culture's format info may be
            // read-only, and a shared one must not be changed.
            DateTimeFormatInfo _custom_format = (DateTimeFormatInfo)Thread.CurrentThread.CurrentCulture.DateTimeFormat.Clone();
            _custom_format.TimeSeparator = ":";

            // In a custom format, "/" becomes the culture's date separator, so a date can come out
            // as 2024.03.05 instead of 2024/03/05.
            _str_date = value.ToString("yyyy/MM/dd HH:mm:ss", _custom_format);

            _str_date = "CAST('" + _str_date + "' AS DATETIME)";

            return _str_date;
        }
    }
}
