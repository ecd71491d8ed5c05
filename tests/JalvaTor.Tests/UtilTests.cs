/*
 * Unit tests of the key/value string helper, the arm and user settings built on it, and the date
 * helpers; they use no database. Each settings test writes values, serialises with ToString and
 * parses the result into a new object, expecting the same values back.
 */
using System;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using Xunit;

namespace JalvaTor.Tests {

    public class UtilTests {

        [Fact]
        public void MultiString_RoundTripsTheCertificateFontSizes() {
            string setup = "fSize1=10, fSize2=10, fSize3=10";
            MultiString ms = new MultiString(setup, ",");
            Assert.Equal("10", ms.GetStringValueByKey("fSize2"));
            Assert.Null(ms.GetStringValueByKey("fSize9"));
            Assert.Equal(setup, ms.ToString());
            // Changing an existing key rewrites it in place and returns the whole new string; a
            // new key is added at the end.
            Assert.Equal("fSize1=10, fSize2=12, fSize3=10", ms.SetStringValueByKey("fSize2", "12"));
            Assert.Equal("fSize1=10, fSize2=12, fSize3=10, fSize4=8", ms.SetStringValueByKey("fSize4", "8"));
        }

        [Fact]
        public void MultiString_KeepsSeparatorsAndBackslashesInsideValues() {
            MultiString ms = new MultiString(null, ";");
            // The value holds the separator, a backslash and a newline, and must read back
            // unchanged.
            ms.SetStringValueByKey("Address", "Minsk; Pobediteley 14\\2\nBelarus");
            ms.SetStringValueByKey("Path", "C:\\backup");
            MultiString read = new MultiString(ms.ToString(), ";");
            Assert.Equal("Minsk; Pobediteley 14\\2\nBelarus", read.GetStringValueByKey("Address"));
            Assert.Equal("C:\\backup", read.GetStringValueByKey("Path"));
        }

        [Fact]
        public void ArmAndUserSettings_ReadWhatWasWrittenAndDefaultWhenMissing() {
            ArmSettings settings = new ArmSettings(null);
            // Built from null, a missing bool reads as false and a missing int as 0.
            Assert.False(settings.GetBool("ReferBlankNr"));
            Assert.Equal(0, settings.GetInt("Eav_ReferenceNrStart"));
            settings.SetBool("ReferBlankNr", true);
            settings.SetInt("Eav_ReferenceNrStart", 1200);
            settings.SetString("Expert", "Ivanov");
            ArmSettings read = new ArmSettings(settings.ToString());
            Assert.True(read.GetBool("ReferBlankNr"));
            Assert.Equal(1200, read.GetInt("Eav_ReferenceNrStart"));
            Assert.Equal("Ivanov", read.GetString("Expert"));

            UserSettings user = new UserSettings(null);
            // A user without stored settings shows 50 items per page.
            Assert.Equal(50, user.ItemCountOnPage);
            user.ItemCountOnPage = 500;
            user.GridFontSize = 9.5f;
            UserSettings readUser = new UserSettings(user.ToString());
            Assert.Equal(500, readUser.ItemCountOnPage);
            Assert.Equal(9.5f, readUser.GridFontSize);
        }

        [Fact]
        public void DateUtil_GivesTheDayBoundsQuarterEndAndYearDigit() {
            DateTime d = new DateTime(2026, 5, 17, 13, 45, 10);
            Assert.Equal(new DateTime(2026, 5, 17), DateUtil.BeginOfDay(d));
            // The end of the day is 23:59:59 with no fraction, since Equal compares the exact
            // DateTime.
            Assert.Equal(new DateTime(2026, 5, 17, 23, 59, 59), DateUtil.EndOfDay(d));

            DateTime end = DateUtil.GetEndOfCurrentQuarter();
            Assert.Equal(0, end.Month % 3);
            // The day after the quarter's end is the 1st, so the end falls on the last day of
            // March, June, September or December.
            Assert.Equal(1, end.Date.AddDays(1).Day);
            Assert.True(end >= DateTime.Now && end < DateTime.Now.AddMonths(3).AddDays(1));

            Assert.Equal(DateTime.Today.AddYears(-3), DateUtil.Get3YearsAgo());
            // The last digit of the year as a string: 2026 gives "6".
            Assert.Equal((DateTime.Now.Year % 10).ToString(), DateUtil.GetLastNumOfYear());
        }
    }
}
