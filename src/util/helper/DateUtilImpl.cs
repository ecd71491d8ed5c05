using System;

namespace JalvaTor.EAV.util.helper {

    public static class DateUtilImpl {

        /// <summary>
        /// The last digit of the date's year, "6" for 2026.
        /// </summary>
        public static string GetLastNumOfYear(DateTime date) {
            return (date.Year % 10).ToString();
        }
    }
}
