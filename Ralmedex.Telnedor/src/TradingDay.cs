/*
 * Computes trading-calendar dates by stepping one day at a time and treating Saturdays, Sundays
 * and the dates IsPublicHoliday matches as non-trading. GetLastTradingDay, GetNextTradingDay and
 * GetGraphDayStartup walk backwards or forwards from a given date, while GetOptionExpiryDay and
 * GetOptionExpiryDate derive an expiry from a contract string, either five working days before the
 * first of the month or the third Thursday. IsPublicHoliday rebuilds the holidays for the date's
 * year on every call. The class keeps no state.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for TradingDay.
	/// </summary>
	public class TradingDay
	{
		#region TradingDayCode
		public TradingDay()
		{
		}

		/// <summary>
		/// Always moves at least one day back, so CalcDate itself is never returned; for Monday 1
		/// March 2010 the result is Friday 26 February 2010. Holiday matching needs CalcDate at
		/// midnight, because IsPublicHoliday compares exact ticks.
		/// </summary>
		public DateTime GetLastTradingDay(DateTime CalcDate)
		{
			DateTime CurrentDate = CalcDate;
			do{
				CurrentDate = CurrentDate.AddDays(-1);
			}while ( (CurrentDate.DayOfWeek == DayOfWeek.Sunday) ||
                     (CurrentDate.DayOfWeek == DayOfWeek.Saturday) ||
                     IsPublicHoliday(CurrentDate) );
			return CurrentDate;
		}

		/// <summary>
		/// Returns the date NumberOfDays trading days before CalcDate: from Wednesday 3 March 2010
		/// with 2 it stops on Monday 1 March. Zero or a negative count returns CalcDate unchanged.
		/// </summary>
		public DateTime GetGraphDayStartup(DateTime CalcDate, int NumberOfDays)
		{
			DateTime CurrentDate = CalcDate;
			int i = 0;
			while( i < NumberOfDays )
			{
				CurrentDate = CurrentDate.AddDays(-1);
                if ((CurrentDate.DayOfWeek != DayOfWeek.Sunday) &
                    (CurrentDate.DayOfWeek != DayOfWeek.Saturday))
                {
                    if (!IsPublicHoliday(CurrentDate))
					    i = i+1;
				}
			}
			return CurrentDate;
		}

        /// <summary>
        /// pFuture needs at least two space-separated tokens, the first starting with an upper-case
        /// three-letter month and a two-digit year read as 20yy, so MAR10 means March 2010. A
        /// shorter token, an unknown month (GetMonthNumber gives 0) or a non-numeric year makes
        /// this throw.
        /// </summary>
        public int GetOptionExpiryDay(string pFuture)
        {
            int ExpiryDay=0;
            string[] strOpt;
            strOpt=pFuture.Split(' ');
            int iWorkingDays = 0;
            string MonthName;
            MonthName=strOpt[0].Substring(0,3);
            DateTime MonthStartDate = new DateTime(Conversions.ToInteger("20"+strOpt[0].Substring(3,2)),this.GetMonthNumber(MonthName),1);
            
            // The second token chooses the rule: the listed codes count five working days back
            // from the first of the month, and anything else takes the third Thursday.
            switch(strOpt[1])
            {
                case "WMAZ":
                case "SOYA":
                case "YMAZ":
                case "WEAT":
                case "YMS":
                case "SUNS":
                case "WMS":
                    // Only the day number is kept, and it falls in the previous month: for March
                    // 2010, stepping back from Monday 1 March over the weekend to Friday 26, then
                    // 25, 24, 23 and 22 February gives 22.
                    do
                    {
                        MonthStartDate = MonthStartDate.AddDays(-1);
                        if ((MonthStartDate.DayOfWeek != DayOfWeek.Sunday) && 
                            (MonthStartDate.DayOfWeek != DayOfWeek.Saturday))
                        {
                            if (!IsPublicHoliday(MonthStartDate))
                                iWorkingDays = iWorkingDays + 1;
                        }
                    }while(iWorkingDays != 5);
                    ExpiryDay = MonthStartDate.Day;
                    break;
                default:
                    // Walks forward from the 1st counting Thursdays; for March 2010 they fall on
                    // 4, 11 and 18, so the result is 18.
                    int i = 0;
                    while (i < 3)
                    {
                        if (MonthStartDate.DayOfWeek == DayOfWeek.Thursday)
                        {
                            i = i + 1;
                            if (i == 3)
                            {
                                ExpiryDay = MonthStartDate.Day;
                                break;
                            }
                        }
                        MonthStartDate = MonthStartDate.AddDays(1);
                    }
                    break;
            }

            return ExpiryDay;
        }

        /// <summary>
        /// Takes the second space-separated token as the rule selector, as GetOptionExpiryDay does.
        /// For the listed codes it returns the full date five working days before the first of
        /// pSettlementDate's month, with the time dropped, so a March 2010 settlement gives 22
        /// February 2010; any other code returns pSettlementDate unchanged.
        /// </summary>
        public DateTime GetOptionExpiryDate(DateTime pSettlementDate, string pFutureName )
        {
            string sMonthName;
            DateTime sExpiryDate;
            sMonthName = pFutureName.Split(' ')[1];
            switch(sMonthName)
            {
                case "WMAZ":
                case "SOYA":
                case "YMAZ":
                case "WEAT":
                case "YMS":
                case "SUNS":
                case "WMS":
                    sExpiryDate = new DateTime(pSettlementDate.Year,pSettlementDate.Month,1);
                    // A non-working day decrements i before the loop's i++, so only working days
                    // advance the count toward 5.
                    for(int i = 0; i<5; i++)
                    {
                        sExpiryDate = sExpiryDate.AddDays(-1);
                        // Matching the enum name as a string gives the same test as comparing with
                        // DayOfWeek.Saturday.
                        if((sExpiryDate.DayOfWeek == DayOfWeek.Sunday ) || ("Saturday" == sExpiryDate.DayOfWeek.ToString( )) || IsPublicHoliday(sExpiryDate))
                            i = i - 1;
                    }
                    break;
                default:
                    sExpiryDate = pSettlementDate;
                    break;
            }
            return sExpiryDate;

        }

		/// <summary>
		/// Accepts only upper-case three-letter English month abbreviations; any other text returns
		/// 0.
		/// </summary>
		private int GetMonthNumber(string Month)
		{
			int Result = 0;

			switch(Month)
            {
                case "JAN":
                    Result =1;
                    break;
                case "FEB":
                    Result =2;
                    break;
                case "MAR":
                    Result =3;
                    break;
                case "APR":
                    Result =4;
                    break;
                case "MAY":
                    Result =5;
                    break;
                case "JUN":
                    Result =6;
                    break;
                case "JUL":
                    Result =7;
                    break;
                case "AUG":
                    Result =8;
                    break;
                case "SEP":
                    Result =9;
                    break;
                case "OCT":
                    Result =10;
                    break;
                case "NOV":
                    Result =11;
                    break;
                case "DEC":
                    Result =12;
                    break;
			}
			return Result;
		}

		/// <summary>
		/// Mirror of GetLastTradingDay going forward: from Friday 24 December 2010 it skips
		/// Saturday, Sunday and Monday 27 December, which DayOfGoodwill moves off Sunday 26, and
		/// returns Tuesday 28 December.
		/// </summary>
		public DateTime GetNextTradingDay(DateTime CalcDate)
		{
			DateTime CurrentDate = CalcDate;
			do{
				CurrentDate = CurrentDate.AddDays(1);
			}while ( (CurrentDate.DayOfWeek == DayOfWeek.Sunday) ||
				("Saturday" == CurrentDate.DayOfWeek.ToString()) ||
                IsPublicHoliday(CurrentDate) );
			return CurrentDate;
		}
        #endregion

        /// <summary>
        /// Tests exact equality against each holiday of dt's year, so a dt carrying a time of day
        /// never counts as a holiday.
        /// </summary>
        private bool IsPublicHoliday(DateTime dt)
        {
            if (DateTime.Compare(dt,NewYearsDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,HumanRightsDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,GoodFriday(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,FamilyDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,FreedomDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,WorkersDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,YouthDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,NationalWomensDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,HeritageDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,DayOfReconciliation(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,ChristmasDay(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,DayOfGoodwill(dt.Year))==0)
                return true;
            else if (DateTime.Compare(dt,OtherHolidays(dt.Year))==0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A Sunday date moves to Monday, as in the other fixed-date methods except ChristmasDay
        /// and OtherHolidays; a Saturday date is not moved.
        /// </summary>
        private DateTime NewYearsDay(int year)
        {
            DateTime newYearsDay = new DateTime(year,1,1);
            if( newYearsDay.DayOfWeek == DayOfWeek.Sunday)
                newYearsDay = newYearsDay.AddDays(1);
            return newYearsDay;
        }

        private DateTime HumanRightsDay(int year)
        {
            DateTime humanRightsDay = new DateTime(year,3,21);
            if( humanRightsDay.DayOfWeek == DayOfWeek.Sunday)
                humanRightsDay = humanRightsDay.AddDays(1);
            return humanRightsDay;
        }

        private DateTime ChristmasDay(int year)
        {
            return new DateTime(year,12,25);
        }

        /// <summary>
        /// Three days after the GoodFriday value, so 5 April 2010 from 2 April 2010, and 4 April
        /// for years outside GoodFriday's table.
        /// </summary>
        private DateTime FamilyDay(int year)
        {
            return this.GoodFriday(year).AddDays(3);
        }

        private DateTime FreedomDay(int year)
        {
            DateTime freedomDay = new DateTime(year,4,27);
            if (freedomDay.DayOfWeek == DayOfWeek.Sunday)
                freedomDay = freedomDay.AddDays(1);
            return freedomDay;
        }

        private DateTime WorkersDay(int year)
        {
            DateTime workersDay = new DateTime(year,5,1);
            if (workersDay.DayOfWeek == DayOfWeek.Sunday)
                workersDay = workersDay.AddDays(1);
            return workersDay;
        }

        private DateTime YouthDay(int year)
        {
            DateTime youthDay = new DateTime(year,6,16);
            if (youthDay.DayOfWeek == DayOfWeek.Sunday)
                youthDay = youthDay.AddDays(1);
            return youthDay;
        }

        private DateTime NationalWomensDay(int year)
        {
            DateTime nationalWomensDay = new DateTime(year,8,9);
            if (nationalWomensDay.DayOfWeek == DayOfWeek.Sunday)
                nationalWomensDay = nationalWomensDay.AddDays(1);
            return nationalWomensDay;
        }

        private DateTime HeritageDay(int year)
        {
            DateTime heritageDay = new DateTime(year,9,24);
            if (heritageDay.DayOfWeek == DayOfWeek.Sunday)
                heritageDay = heritageDay.AddDays(1);
            return heritageDay;
        }

        private DateTime DayOfReconciliation(int year)
        {
            DateTime dayOfReconciliation = new DateTime(year,12,16);
            if (dayOfReconciliation.DayOfWeek == DayOfWeek.Sunday)
                dayOfReconciliation = dayOfReconciliation.AddDays(1);
            return dayOfReconciliation;
        }

        private DateTime DayOfGoodwill(int year)
        {
            DateTime dayOfGoodwill = new DateTime(year,12,26);
            if (dayOfGoodwill.DayOfWeek == DayOfWeek.Sunday)
                dayOfGoodwill = dayOfGoodwill.AddDays(1);
            return dayOfGoodwill;
        }

        /// <summary>
        /// Only 2006 yields a date (1 March); other years return the default DateTime, which
        /// IsPublicHoliday can match only for DateTime.MinValue itself.
        /// </summary>
        private DateTime OtherHolidays(int year)
        {
            DateTime otherHolidays = new DateTime();
            switch (year)
            {
                case 2006:
                    otherHolidays = new DateTime(year,3,1);
                    break;
            }
            return otherHolidays;
        }

        /// <summary>
        /// Good Friday is listed for 2003 to 2010 only; any other year falls back to 1 April of
        /// that year.
        /// </summary>
        private DateTime GoodFriday(int year)
        {
            switch (year)
            {
                case 2003:
                    return new DateTime(year,4,18);
                case 2004:
                    return new DateTime(year,4,9);
                case 2005:
                    return new DateTime(year,3,25);
                case 2006:
                    return new DateTime(year,4,14);
                case 2007:
                    return new DateTime(year,4,6);
                case 2008:
                    return new DateTime(year,3,21);
                case 2009:
                    return new DateTime(year,4,10);
                case 2010:
                    return new DateTime(year,4,2);
                default:
                    return new DateTime(year,4,1);
            }
		}
	}
}
