/*
 * Static helpers for expiries and instrument symbols. GetExpiryDate parses a date string and moves
 * it forward to a Monday. GetSpot maps a currency-pair string to a four-letter code. GetSymbol
 * joins such a code with an expiry into one symbol string, using two private single-character
 * lookup tables for month and year.
 */
using System;

namespace Alvero.GardeVex.Data
{
  public class Helper
  {
    /// <summary>
    /// The constructor is private, so the class cannot be instantiated and is used only through its
    /// static members.
    /// </summary>
    private Helper()
    {

    }

    /// <summary>
    /// Get the 3rd Wednesday which lapses on Monday
    /// </summary>
    public static DateTime GetExpiryDate(string date)
    {
      // DateTime.Parse uses the current culture and throws on null or unparseable text, so a bad
      // string never reaches the date arithmetic.
      DateTime input = DateTime.Parse(date);
      input = GetExpiryDate(input);
      return input;
    }


    /// <summary>
    /// Get the 3rd Wednesday which lapses on Monday
    /// </summary>
    private static DateTime GetExpiryDate(DateTime date)
    {
      // Advances to the first Wednesday on or after the input, then adds 14 days and subtracts 2.
      // A Sunday input moves 3 days and lands on a Monday 15 days later, while a Wednesday input
      // does not move in the loop and gives the Monday 12 days later.
      while (date.DayOfWeek != DayOfWeek.Wednesday)
      {
        date = date.AddDays(1);
      }
      // THis gets us to the 3rd Wed
      date = date.AddDays(14);

      // THis gets us to Monday
      date = date.AddDays(-2);

      return date;
    }

    public static string GetSpot(string spot)
    {
      if (spot == "ADZAR") {
        return "ZAAD";    	
      }

      if (spot == "AUDZAR"){
        return "ZAAD";    	
      }
         

      if (spot == "EURZAR"){
        return "ZAEU";    	
      }

      if (spot == "USDZAR"){
        return "ZAUS";    	
      }

      if (spot == "GBPZAR"){
        return "ZAGB";    	
      }

      if (spot == "CADZAR"){
        return "ZACA";    	
      }

      if (spot == "CHFZAR"){
        return "ZAFR";    	
      }

      if (spot == "JPYZAR"){
        return "ZAJY";    	
      }
      // Anything not matched exactly returns the empty string; the == comparison is
      // case-sensitive, and two inputs map to the same code.
      return "";
    }

    public static string GetSymbol(string spot, DateTime expiry)
    {
        string monthCode = GetMonthCharacter(expiry.Month);
        string yearCode = GetYearCharacter(expiry.Year - 2000);
        // The day is not zero-padded. Month 3, year 2010, day 5 with spot "ZAUS" gives "FHA5
        // ZAUS".
        return "F" + monthCode + yearCode + expiry.Day.ToString() + " " + spot;
    }

    private static string GetMonthCharacter(int month)
    {
        string chars = "FGHJKMNQUVXZ";
        // The month must be 1 to 12 or Substring throws; month 3 gives index 2, so 'H'.
        return chars.Substring(month - 1, 1);
    }

    private static string GetYearCharacter(int year)
    {
        string chars = "789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        // The year arrives as an offset from 2000, so 2010 gives 10 and index 3, which is 'A'. The
        // table has 55 characters, so offsets below 7 or above 61 make Substring throw.
        int placeValue = year - 7;
        return chars.Substring(placeValue, 1);
    }
  }
}
