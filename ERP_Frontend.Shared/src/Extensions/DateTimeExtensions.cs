/*
 * Date helpers that move weekend dates to the following Monday and format dates as day/month/year
 * with 12-hour time.
 */
using System;

namespace ERP_Frontend.Shared.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime ToMondayIfWeekEnd(this DateTime date)
        {
            if (date.DayOfWeek == DayOfWeek.Saturday)
                return date.AddDays(2);
            else if (date.DayOfWeek == DayOfWeek.Sunday)
                return date.AddDays(1);
            return date;
        }

        public static string ToCustomFormat(this DateTime dateTime)
        {
            // hh and tt give 12-hour time with a designator; the current culture supplies the
            // designator text and the date separator.
            return dateTime.ToString("dd/MM/yyyy hh:mm tt");
        }

        public static string ToCustomFormat(this DateTime? dateTime)
        {
            return dateTime?.ToString("dd/MM/yyyy hh:mm tt") ?? string.Empty;
        }
    }
}
