using System;

namespace JalvaTor.Framework.util {

    public static class DateUtil {

        public static DateTime BeginOfDay(DateTime date) {
            return date.Date;
        }

        /// <summary>
        /// The last whole second of the day, since the database keeps no fractions of a second.
        /// </summary>
        public static DateTime EndOfDay(DateTime date) {
            return date.Date.AddDays(1).AddSeconds(-1);
        }

        public static DateTime Get3YearsAgo() {
            return BeginOfDay(DateTime.Now.AddYears(-3));
        }

        public static DateTime GetEndOfCurrentQuarter() {
            DateTime now = DateTime.Now;
            DateTime quarterStart = new DateTime(now.Year, (now.Month - 1) / 3 * 3 + 1, 1);
            return EndOfDay(quarterStart.AddMonths(3).AddDays(-1));
        }

        /// <summary>
        /// The last digit of the current year, "6" for 2026.
        /// </summary>
        public static string GetLastNumOfYear() {
            return (DateTime.Now.Year % 10).ToString();
        }
    }
}
