using System;
using System.Globalization;

namespace Bralavia.Business.Junkets.UseCases.Helper
{
    public static class FormatHelper
    {
        public static String FormatDateDB(DateTime value)
        {
            String _str_date;

            // The invariant culture is cloned because its format info is read-only; it keeps the
            // Gregorian calendar and "/" as date separator whatever the thread culture.
            DateTimeFormatInfo _custom_format = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            _custom_format.TimeSeparator = ":";

            _str_date = value.ToString("yyyy/MM/dd HH:mm:ss", _custom_format);

            _str_date = "CAST('" + _str_date + "' AS DATETIME)";

            return _str_date;
        }
    }
}
