/*
 * Records one director's share dealing for a company symbol: who dealt, when, what kind of deal,
 * how many shares and at what price. The XML constructors read one of two layouts, either elements
 * named after each field or generic children carrying name and value attributes. Both layouts
 * parse dates against fixed formats, and parse errors are printed and then rethrown. The binary
 * Read and Write carry the same nine values in the same order, with the price passed as decimal.
 * DirectorDealingsComparer orders records by Symbol.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Alvero.Trader.Data.Common;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
  public class DirectorDealings : IFinancial
  {
    private string symbol;
    private string initials;
    private string surname;
    /// <summary>
    /// MinValue and zero stand for fields the record did not supply.
    /// </summary>
    private DateTime transactionDate = DateTime.MinValue;
    private string transactionType;
    private int volume = 0;
    private double price = 0.0;
    private string companyName;
    private DateTime updatedDate = DateTime.MinValue;

    public string Symbol
    {
      get { return symbol; }
      set { symbol = value; }
    }

    public string Initials
    {
      get { return initials; }
      set { initials = value; }
    }

    public string Surname
    {
      get { return surname; }
      set { surname = value; }
    }

    public DateTime TransactionDate
    {
      get { return transactionDate; }
      set { transactionDate = value; }
    }

    public string TransactionType
    {
      get { return transactionType; }
      set { transactionType = value; }
    }

    public int Volume
    {
      get { return volume; }
      set { volume = value; }
    }

    public double Price
    {
      get { return price; }
      set { price = value; }
    }

    public string CompanyName
    {
      get { return companyName; }
      set { companyName = value; }
    }

    public DateTime UpdatedDate
    {
      get { return updatedDate; }
      set { updatedDate = value; }
    }

    public DirectorDealings() { }

    public DirectorDealings(XmlNode xnRec, bool attributes)
    {
      if (attributes)
      {
        ReadAtt(xnRec);
      }
      else
      {
        Read(xnRec);
      }
    }

    /// <summary>
    /// Runs the two-argument constructor first, then keeps only the date part of UpdateDate, so a
    /// value at 14:30 becomes midnight of the same day.
    /// </summary>
    public DirectorDealings(XmlNode xnRec, bool attributes, DateTime UpdateDate)
      : this(xnRec, attributes)
    {
      updatedDate = UpdateDate.Date;
    }

    public void New() { }


    /// <summary>
    /// Null until a Ticker value has been read.
    /// </summary>
    public override String ToString()
    {
      return Symbol;
    }


    private void Read(XmlNode xnRec)
    {
      try
      {
        // ParseExact accepts the text if it matches any one of these patterns in full. Day and
        // month positions come from the pattern, not from the current culture.
        string[] DateFormats = { "dd/MM/yyyy HH:mm:ss tt", "yyyy/MM/dd HH:mm:ss tt", "dd/MM/yyyy HH:mm:ss", "yyyy/MM/dd HH:mm:ss" };
        IFormatProvider format = DateTimeFormatInfo.CurrentInfo;
        foreach (XmlNode xndealings in xnRec.ChildNodes)
        {
          // Empty elements are skipped, so the field keeps its default instead of failing to
          // parse.
          if (xndealings.InnerText != "")
          {
            switch (xndealings.Name)
            {
              case "Ticker": symbol = xndealings.InnerText;
                break;
              case "Initials": initials = xndealings.InnerText;
                break;
              case "Surname": surname = xndealings.InnerText;
                break;
              // Parse failures here and below end the read; the catch at the end of the method
              // reports them and passes them to the caller.
              case "TransactionDate": transactionDate = DateTime.ParseExact(xndealings.InnerText, DateFormats, format, DateTimeStyles.AssumeLocal);
                break;
              // Upper-cased with the current culture; the attribute layout stores the type exactly
              // as given.
              case "TransactionType": transactionType = xndealings.InnerText.ToUpper();
                break;
              // Int32.Parse with default styles rejects fractions and thousands separators, so
              // such a value throws and ends the read.
              case "Volume": volume = Int32.Parse(xndealings.InnerText);
                break;
              // Double.Parse uses the invariant culture, so the decimal separator is always a
              // dot.
              case "Price": price = Double.Parse(xndealings.InnerText, CultureInfo.InvariantCulture);
                break;
              case "CompanyName": companyName = xndealings.InnerText;
                break;
            }
          }
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("System Exception: " + e.Message);
        throw;
      }
    }

    private void ReadAtt(XmlNode xnRec)
    {
      try
      {
        // Unlike the element layout, date-only forms are accepted here, and they give midnight of
        // that day.
        string[] DateFormats = { "dd/MM/yyyy", "yyyy/MM/dd", "dd/MM/yyyy HH:mm:ss", "yyyy/MM/dd HH:mm:ss" };
        IFormatProvider format = DateTimeFormatInfo.CurrentInfo;
        foreach (XmlNode xndealings in xnRec.ChildNodes)
        {
          // Every child must carry both name and value attributes; a missing one throws
          // NullReferenceException, which is printed and rethrown. Each child is tested against
          // all eight names, and a repeated name overwrites the earlier value.
          if (xndealings.Attributes["name"].Value == "Ticker")
            symbol = xndealings.Attributes["value"].Value;
          if (xndealings.Attributes["name"].Value == "Initials")
            initials = xndealings.Attributes["value"].Value;
          if (xndealings.Attributes["name"].Value == "Surname")
            surname = xndealings.Attributes["value"].Value;
          if (xndealings.Attributes["name"].Value == "TransactionDate")
            transactionDate = DateTime.ParseExact(xndealings.Attributes["value"].Value, DateFormats, format, DateTimeStyles.AssumeLocal);
          if (xndealings.Attributes["name"].Value == "TransactionType")
            transactionType = xndealings.Attributes["value"].Value;
          if (xndealings.Attributes["name"].Value == "Volume")
            volume = Int32.Parse(xndealings.Attributes["value"].Value);
          if (xndealings.Attributes["name"].Value == "Price")
            price = Double.Parse(xndealings.Attributes["value"].Value, CultureInfo.InvariantCulture);
          if (xndealings.Attributes["name"].Value == "CompanyName")
            companyName = xndealings.Attributes["value"].Value;
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("System Exception: " + e.Message);
        throw;
      }
    }


    /// <summary>
    /// Any exception here is swallowed. Fields read before the failure keep their new values, and
    /// the rest keep their previous ones.
    /// </summary>
    public void Read(SerializationReader sr)
    {
      try
      {
        symbol = sr.ReadStringDirect();
        initials = sr.ReadStringDirect();
        surname = sr.ReadStringDirect();
        transactionDate = sr.ReadOptimizedDateTime();
        transactionType = sr.ReadStringDirect();
        volume = sr.ReadOptimizedInt32();
        price = (double)sr.ReadOptimizedDecimal();
        companyName = sr.ReadStringDirect();
        updatedDate = sr.ReadOptimizedDateTime();
      }
      catch (Exception e)
      {
      }
    }

    public void Write(SerializationWriter sw)
    {
      // Exceptions here are swallowed too, so a failed write leaves the stream holding only the
      // values written before the failure.
      try
      {
        sw.WriteStringDirect(symbol);
        sw.WriteStringDirect(initials);
        sw.WriteStringDirect(surname);
        sw.WriteOptimized(transactionDate);
        sw.WriteStringDirect(transactionType);
        sw.WriteOptimized(volume);
        // Price travels as decimal. The explicit double-to-decimal conversion keeps at most 15
        // significant digits, so a price can come back rounded.
        sw.WriteOptimized((decimal)price);
        sw.WriteStringDirect(companyName);
        sw.WriteOptimized(updatedDate);
      }
      catch (Exception e)
      {
      }
    }

    public bool Compare(IFinancial obj)
    {
      return ObjectComparer.CompareObj(this, obj);
    }

  }

  /// <summary>
  /// Orders by Symbol using a culture-sensitive string comparison. A null Symbol on x throws, while
  /// a null Symbol on y sorts before any non-null value.
  /// </summary>
  public class DirectorDealingsComparer : IComparer<DirectorDealings>
  {
    public int Compare(DirectorDealings x, DirectorDealings y)
  {
      return x.Symbol.CompareTo(y.Symbol);
    }
  }
}
