/*
 * Works out trading days and option expiry days on a calendar that skips Saturdays, Sundays and
 * built-in public holidays. The stepping methods move one day at a time and never count the start
 * date itself; each step asks IsPublicHoliday, which compares the date with each holiday helper
 * for its year. The expiry methods split a future name on spaces and let its second part pick the
 * rule. No state is kept, so calls need no order.
 */
using System;

namespace Alvero.Trader.Data
{
    public class TradingDay
    {
        /// <summary>
        /// Steps back at least one day: on a Monday with no holiday nearby it passes Sunday and
        /// Saturday and returns Friday. The time of day is kept, and holidays are found only for
        /// dates with no time part, since the holiday dates are built at midnight.
        /// </summary>
        public DateTime GetLastTradingDay(DateTime CalcDate)
        {
            DateTime nDate = CalcDate;
            do
            {
                nDate = nDate.AddDays(-1);
                if (nDate.DayOfWeek != DayOfWeek.Sunday)
                    if (nDate.DayOfWeek != DayOfWeek.Saturday)
                        if (!IsPublicHoliday(nDate))
                            return nDate;
            } while (true);
        }

        /// <summary>
        /// From a Wednesday with 3 and no holidays, Tuesday counts 1, Monday 2, the weekend is
        /// skipped, and Friday counts 3 and is returned. NumberOfDays must be at least 1, since the
        /// count reaches 1 before its first test and is only tested for equality.
        /// </summary>
        public DateTime GetGraphDayStartup(DateTime CalcDate, int NumberOfDays)
        {
            DateTime nDate = CalcDate;
            int days = 0;
            do
            {
                nDate = nDate.AddDays(-1);
                if (nDate.DayOfWeek != DayOfWeek.Sunday)
                    if (nDate.DayOfWeek != DayOfWeek.Saturday)
                        if (!IsPublicHoliday(nDate))
                        {
                            days++;
                            if (days == NumberOfDays)
                                return nDate;
                        }
            } while (true);
        }

        /// <summary>
        /// Returns a day of the month only. The first part of pFuture must be a three-letter
        /// upper-case month then a two-digit year, read as 2000 plus that year, and the second part
        /// picks the rule.
        /// </summary>
        public int GetOptionExpiryDay(string pFuture)
        {
            string[] pPatt = pFuture.Split(' ');
            int days = 0;
            string _tMonthName = pPatt[0].Substring(0, 3);
            string _tFYear = pPatt[0].Substring(3, 2);
            // An unknown month text gives 1 from GetMonthNumber, so the date falls to January.
            DateTime nDate = new DateTime(int.Parse("20" + _tFYear), GetMonthNumber(_tMonthName), 1);
            switch (pPatt[1])
            {
                case "WMAZ":
                case "YMAZ":
                case "SUNS":
                case "WEAT":
                case "SOYA":
                case "YMS":
                case "WMS":
                    // Counts five trading days back from the first of the month, so the result
                    // lies in the month before. If the month starts on a Monday with no holidays
                    // near, the weekend is skipped and Friday back to Monday count, giving the
                    // previous Monday's day.
                    do
                    {
                        nDate = nDate.AddDays(-1);
                        if (nDate.DayOfWeek != DayOfWeek.Sunday)
                            if (nDate.DayOfWeek != DayOfWeek.Saturday)
                                if (!IsPublicHoliday(nDate))
                                    days++;
                    } while (days < 5);
                    return nDate.Day;
                default:
                    days = 0;
                    // Walks forward from the first to the third Thursday; a month starting on a
                    // Thursday gives 15, from Thursdays on 1, 8 and 15.
                    do
                    {
                        if (nDate.DayOfWeek == DayOfWeek.Thursday)
                        { days++; if (days == 3) return nDate.Day; }
                        nDate = nDate.AddDays(1);
                    } while (days < 3);
                    return nDate.Day;
            }
        }

        /// <summary>
        /// For the listed codes the five-trading-day rule is measured from the first of
        /// pSettlementDate's month, ignoring its day; any other code returns pSettlementDate
        /// unchanged.
        /// </summary>
        public DateTime GetOptionExpiryDate(DateTime pSettlementDate, string pFutureName)
        {
            string[] pPatt = pFutureName.Split(' ');
            DateTime nDate;
            int days = 0;
            switch (pPatt[1])
            {
                case "WMAZ":
                case "YMAZ":
                case "SUNS":
                case "WEAT":
                case "SOYA":
                case "YMS":
                case "WMS":
                    nDate = new DateTime(pSettlementDate.Year, pSettlementDate.Month, 1);
                    do
                    {
                        nDate = nDate.AddDays(-1);
                        if (nDate.DayOfWeek != DayOfWeek.Sunday)
                            if (nDate.DayOfWeek != DayOfWeek.Saturday)
                                if (!IsPublicHoliday(nDate))
                                    days++;
                    } while (days < 5);
                    return nDate;
                default:
                    return pSettlementDate;
            }
        }

        /// <summary>
        /// Matches only upper-case three-letter abbreviations; anything else, lower case included,
        /// gives 1.
        /// </summary>
        private int GetMonthNumber(string Month)
        {
            switch (Month)
            {
                case "JAN":
                    return 1;
                case "FEB": return 2;
                case "MAR": return 3;
                case "APR": return 4;
                case "MAY": return 5;
                case "JUN": return 6;
                case "JUL": return 7;
                case "AUG": return 8;
                case "SEP": return 9;
                case "OCT": return 10;
                case "NOV": return 11;
                case "DEC": return 12;
                default: return 1;
            }
        }

        /// <summary>
        /// Forward mirror of GetLastTradingDay: from a Friday with no holidays it returns the next
        /// Monday.
        /// </summary>
        public DateTime GetNextTradingDay(DateTime CalcDate)
        {
            DateTime nDate = CalcDate;
            do
            {
                nDate = nDate.AddDays(1);
                if (nDate.DayOfWeek != DayOfWeek.Sunday)
                    if (nDate.DayOfWeek != DayOfWeek.Saturday)
                        if (!IsPublicHoliday(nDate))
                            return nDate;
            } while (true);
        }

        /// <summary>
        /// A date is a holiday when it equals, time included, any helper's date for its own year;
        /// the checks are independent, so their order does not change the result.
        /// </summary>
        private bool IsPublicHoliday(DateTime dt)
        {
            if (dt == NewYearsDay(dt.Year))
                return true;
            else if (dt == HumanRightsDay(dt.Year))
                return true;
            else if (dt == GoodFriday(dt.Year))
                return true;
            else if (dt == FamilyDay(dt.Year))
                return true;
            else if (dt == FreedomDay(dt.Year))
                return true;
            else if (dt == WorkersDay(dt.Year))
                return true;
            else if (dt == YouthDay(dt.Year))
                return true;
            else if (dt == NationalWomensDay(dt.Year))
                return true;
            else if (dt == HeritageDay(dt.Year))
                return true;
            else if (dt == DayOfReconciliation(dt.Year))
                return true;
            else if (dt == ChristmasDay(dt.Year))
                return true;
            else if (dt == DayOfGoodwill(dt.Year))
                return true;
            else if (dt == OtherHolidays(dt.Year))
                return true;
            else
                return false;
        }

        /// <summary>
        /// As in most helpers here, a holiday on a Sunday moves to the Monday, which then counts as
        /// closed.
        /// </summary>
        private DateTime NewYearsDay(int year)
        {
            DateTime baseDate = new DateTime(year, 1, 1);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime HumanRightsDay(int year)
        {
            DateTime baseDate = new DateTime(year, 3, 21);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        /// <summary>
        /// Not moved off a Sunday; the Monday after is DayOfGoodwill anyway.
        /// </summary>
        private DateTime ChristmasDay(int year)
        {
            DateTime baseDate = new DateTime(year, 12, 25);
            return baseDate;
        }

        /// <summary>
        /// Three days after whatever GoodFriday gives, so both move together.
        /// </summary>
        private DateTime FamilyDay(int year)
        {
            DateTime baseDate = GoodFriday(year).AddDays(3);
            return baseDate;
        }

        private DateTime FreedomDay(int year)
        {
            DateTime baseDate = new DateTime(year, 4, 27);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime WorkersDay(int year)
        {
            DateTime baseDate = new DateTime(year, 5, 1);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime YouthDay(int year)
        {
            DateTime baseDate = new DateTime(year, 6, 16);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime NationalWomensDay(int year)
        {
            DateTime baseDate = new DateTime(year, 8, 9);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime HeritageDay(int year)
        {
            DateTime baseDate = new DateTime(year, 9, 24);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime DayOfReconciliation(int year)
        {
            DateTime baseDate = new DateTime(year, 12, 16);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        private DateTime DayOfGoodwill(int year)
        {
            DateTime baseDate = new DateTime(year, 12, 26);
            if (baseDate.DayOfWeek == DayOfWeek.Sunday)
                baseDate = baseDate.AddDays(1);
            return baseDate;
        }

        /// <summary>
        /// Adds one extra closed day for the single listed year; other years get a date from one
        /// fixed year, which can match only a date in that fixed year.
        /// </summary>
        private DateTime OtherHolidays(int year)
        {
            switch (year)
            {
                case 2006:
                    return new DateTime(2006, 3, 1);
                default:
                    return new DateTime(2000, 1, 1);
            }
        }

        /// <summary>
        /// Per-year lookup table that FamilyDay also reads.
        /// </summary>
        private DateTime GoodFriday(int year)
        {
            switch (year)
            {
                case 2010:
                    return new DateTime(2010, 4, 2);
                case 2011:
                    return new DateTime(2011, 4, 22);
                case 2012:
                    return new DateTime(2012, 4, 6);
                case 2013:
                    return new DateTime(2013, 3, 29);
                case 2014:
                    return new DateTime(2014, 4, 18);
                case 2015:
                    return new DateTime(2015, 4, 3);
                case 2016:
                    return new DateTime(2016, 3, 25);
                case 2017:
                    return new DateTime(2017, 4, 14);
                case 2018:
                    return new DateTime(2018, 3, 30);
                case 2019:
                    return new DateTime(2019, 4, 19);
                case 2020:
                    return new DateTime(2020, 4, 10);
                default:
                    return new DateTime(year, 4, 1);
            }
        }

    } // EoF
}
