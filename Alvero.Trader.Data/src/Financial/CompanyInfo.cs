/*
 * Holds a listed company's descriptive record: contact and address strings, sector classification,
 * six child lists and an update time. An instance is filled either from an XML record, whose child
 * elements are matched by name onto fields and child objects, or from a binary stream through
 * Read(SerializationReader), which must consume values in exactly the order Write emits them. The
 * list getters sort in place on every access, and Write goes through those getters, so each list
 * is emitted in sorted order. BrandName and Business are two of the child types; each carries the
 * company symbol and one text value and is ordered by that value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvero.Trader.Data.Common;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
  /// <summary>
  /// Neither Read overload clears the lists before appending, so reading twice into one instance
  /// leaves every list with both sets of entries.
  /// </summary>
  public class CompanyInfo : IFinancial
  {
    #region Data
    /// <summary>
    /// Filled from the TickCD element and handed to every child object the XML Read creates, so it
    /// must already be set when the collection elements are reached.
    /// </summary>
    private string symbol;
    private string companyFullName;
    private string companyRegNum;
    private string companySecretary;
    private string contact;
    private string email;
    private string fax;
    private string numberOfEmployees;
    private string postAddr;
    private string postCD;
    private string postRegion;
    /// <summary>
    /// Fed from the XML element named PostSuburb.
    /// </summary>
    private string postSuburd;
    private string postTown;
    private string resAddr;
    private string resCD;
    private string resRegion;
    private string resSuburb;
    private string resTown;
    private string tel;
    private string web;
    private string yearEnd;
    private string industry;
    private string sector;
    private string subSector;
    private string superSector;

    /// <summary>
    /// The six lists start empty and are appended to by both Read overloads; Write carries them
    /// explicitly after the scalar fields, each as a count followed by its entries.
    /// </summary>
    [FieldTransient]
    private List<Attorney> attorneys = new List<Attorney>();
    [FieldTransient]
    private List<Director> directors = new List<Director>();
    [FieldTransient]
    private List<BrandName> brandNames = new List<BrandName>();
    [FieldTransient]
    private List<Business> natureOfBusiness = new List<Business>();
    [FieldTransient]
    private List<Bank> banks = new List<Bank>();
    [FieldTransient]
    private List<Auditor> auditors = new List<Auditor>();

    #endregion

    #region Properties
    public string Symbol
    {
      get { return symbol; }
      set { symbol = value; }
    }
    public string CompanyFullName
    {
      get { return companyFullName; }
      set { companyFullName = value; }
    }
    public string CompanyRegNum
    {
      get { return companyRegNum; }
      set { companyRegNum = value; }
    }
    public string CompanySecretary
    {
      get { return companySecretary; }
      set { companySecretary = value; }
    }
    public string Contact
    {
      get { return contact; }
      set { contact = value; }
    }
    public string Email
    {
      get { return email; }
      set { email = value; }
    }
    public string Fax
    {
      get { return fax; }
      set { fax = value; }
    }
    public string NumberOfEmployees
    {
      get { return numberOfEmployees; }
      set { numberOfEmployees = value; }
    }
    public string PostAddr
    {
      get { return postAddr; }
      set { postAddr = value; }
    }
    public string PostCD
    {
      get { return postCD; }
      set { postCD = value; }
    }
    public string PostRegion
    {
      get { return postRegion; }
      set { postRegion = value; }
    }
    public string PostSuburd
    {
      get { return postSuburd; }
      set { postSuburd = value; }
    }
    public string PostTown
    {
      get { return postTown; }
      set { postTown = value; }
    }
    public string ResAddr
    {
      get { return resAddr; }
      set { resAddr = value; }
    }
    public string ResCD
    {
      get { return resCD; }
      set { resCD = value; }
    }
    public string ResRegion
    {
      get { return resRegion; }
      set { resRegion = value; }
    }
    public string ResSuburb
    {
      get { return resSuburb; }
      set { resSuburb = value; }
    }
    public string ResTown
    {
      get { return resTown; }
      set { resTown = value; }
    }
    public string Tel
    {
      get { return tel; }
      set { tel = value; }
    }
    public string Web
    {
      get { return web; }
      set { web = value; }
    }
    public string YearEnd
    {
      get { return yearEnd; }
      set { yearEnd = value; }
    }
    public string Industry
    {
      get { return industry; }
      set { industry = value; }
    }
    public string Sector
    {
      get { return sector; }
      set { sector = value; }
    }
    public string SubSector
    {
      get { return subSector; }
      set { subSector = value; }
    }
    public string SuperSector
    {
      get { return superSector; }
      set { superSector = value; }
    }

    /// <summary>
    /// Each list getter sorts the backing list in place with the element type's CompareTo before
    /// returning it, so every read reorders the stored list, and any caller holding the same
    /// reference sees the new order.
    /// </summary>
    public List<Attorney> Attorneys
    {
      get
      {
        attorneys.Sort();
        return attorneys;
      }
      set { attorneys = value; }
    }
    public List<Director> Directors
    {
      get
      {
        directors.Sort();
        return directors;
      }
      set { directors = value; }
    }
    public List<BrandName> BrandNames
    {
      get
      {
        brandNames.Sort();
        return brandNames;
      }
      set { brandNames = value; }
    }
    /// <summary>
    /// This getter, unlike the others, checks for a null list: it then skips the sort and returns
    /// null.
    /// </summary>
    public List<Business> NatureOfBusiness
    {
      get
      {
        if (natureOfBusiness != null)
          natureOfBusiness.Sort();
        return natureOfBusiness;
      }
      set { natureOfBusiness = value; }
    }
    public List<Bank> Banks
    {
      get
      {
        banks.Sort();
        return banks;
      }
      set { banks = value; }
    }
    public List<Auditor> Auditors
    {
      get
      {
        auditors.Sort();
        return auditors;
      }
      set { auditors = value; }
    }

    /// <summary>
    /// The XML Read sets this from its argument rather than from the record; the binary Read takes
    /// it from the stream.
    /// </summary>
    private DateTime updatedDate;
    public DateTime UpdatedDate
    {
      get
      {
        return updatedDate;
      }
      set
      {
        updatedDate = value;
      }
    }
    #endregion

    public CompanyInfo() { }
    /// <summary>
    /// Parses straight away. Read catches every exception itself, so a bad record does not make
    /// construction throw and instead leaves a partly filled object.
    /// </summary>
    public CompanyInfo(XmlNode xnRec, DateTime updatedDate)
    {
      Read(xnRec, updatedDate);
    }

    public void New() { }

    public void Read(XmlNode xnRec, DateTime updatedDate)
    {
      try
      {
        // A record with no text at all is skipped entirely, yet updatedDate is still stamped
        // below.
        if (xnRec.InnerText != "")
        {
          // Children are matched by element name. Unknown names fall through the switch and are
          // ignored, and a repeated scalar element overwrites the earlier value.
          foreach (XmlNode xnHistory in xnRec.ChildNodes)
          {
            switch (xnHistory.Name)
            {
              case "TickCD": symbol = xnHistory.InnerText;
                break;
              case "CompanyFullName": companyFullName = xnHistory.InnerText;
                break;
              case "CompanyRegNum": companyRegNum = xnHistory.InnerText;
                break;
              case "CompanySecretary": companySecretary = xnHistory.InnerText;
                break;
              case "Contact": contact = xnHistory.InnerText;
                break;
              case "Email": email = xnHistory.InnerText;
                break;
              case "Fax": fax = xnHistory.InnerText;
                break;
              case "NumberOfEmployees": numberOfEmployees = xnHistory.InnerText;
                break;
              case "PostAddr": postAddr = xnHistory.InnerText;
                break;
              case "PostCD": postCD = xnHistory.InnerText;
                break;
              case "PostRegion": postRegion = xnHistory.InnerText;
                break;
              // The PostSuburb element is stored in postSuburd.
              case "PostSuburb": postSuburd = xnHistory.InnerText;
                break;
              case "PostTown": postTown = xnHistory.InnerText;
                break;
              case "ResAddr": resAddr = xnHistory.InnerText;
                break;
              case "ResCD": resCD = xnHistory.InnerText;
                break;
              case "ResRegion": resRegion = xnHistory.InnerText;
                break;
              case "ResSuburb": resSuburb = xnHistory.InnerText;
                break;
              case "ResTown": resTown = xnHistory.InnerText;
                break;
              case "Tel": tel = xnHistory.InnerText;
                break;
              case "Web": web = xnHistory.InnerText;
                break;
              case "YearEnd": yearEnd = xnHistory.InnerText;
                break;
              case "Industry": industry = xnHistory.InnerText;
                break;
              case "Sector": sector = xnHistory.InnerText;
                break;
              case "SubSector": subSector = xnHistory.InnerText;
                break;
              case "SuperSector": superSector = xnHistory.InnerText;
                break;
              // A collection element with no text is skipped; otherwise each of its child nodes
              // becomes one entry, built with the symbol as read so far. For example, if Attorneys
              // comes before TickCD, its entries get the symbol as it stood before this record's
              // TickCD was read.
              case "Attorneys":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnAttorney in xnHistory.ChildNodes)
                  {
                    attorneys.Add(new Attorney(symbol, xnAttorney));
                  }
                }
                break;
              case "Directors":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnDirector in xnHistory.ChildNodes)
                  {
                    directors.Add(new Director(symbol, xnDirector));
                  }
                }
                break;
              case "BrandNames":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnBrandName in xnHistory.ChildNodes)
                  {
                    brandNames.Add(new BrandName(symbol, xnBrandName));
                  }
                }
                break;
              case "NatureOfBusiness":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnBusiness in xnHistory.ChildNodes)
                  {
                    natureOfBusiness.Add(new Business(symbol, xnBusiness));
                  }
                }
                break;
              case "Banks":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnBank in xnHistory.ChildNodes)
                  {
                    banks.Add(new Bank(symbol, xnBank));
                  }
                }
                break;
              case "Auditors":
                if (xnHistory.InnerText != "")
                {
                  foreach (XmlNode xnAuditor in xnHistory.ChildNodes)
                  {
                    auditors.Add(new Auditor(symbol, xnAuditor));
                  }
                }
                break;
            }
          }
        }
        // Reached even for an empty record, but skipped if an exception was thrown above.
        this.updatedDate = updatedDate;
      }
      catch (Exception e)
      {
        // The error is only printed. The caller gets no signal and keeps whatever fields were set
        // before the failure.
        Console.WriteLine("System Exception: " + e.Message);
      }
    }

    /// <summary>
    /// Reads mirror Write: 25 strings, then six count-prefixed lists, then the date. Changing the
    /// order on one side without the other shifts every later value.
    /// </summary>
    public void Read(SerializationReader sr)
    {
      symbol = sr.ReadStringDirect();
      companyFullName = sr.ReadStringDirect();
      companyRegNum = sr.ReadStringDirect();
      companySecretary = sr.ReadStringDirect();
      contact = sr.ReadStringDirect();
      email = sr.ReadStringDirect();
      fax = sr.ReadStringDirect();
      numberOfEmployees = sr.ReadStringDirect();
      postAddr = sr.ReadStringDirect();
      postCD = sr.ReadStringDirect();
      postRegion = sr.ReadStringDirect();
      postSuburd = sr.ReadStringDirect();
      postTown = sr.ReadStringDirect();
      resAddr = sr.ReadStringDirect();
      resCD = sr.ReadStringDirect();
      resRegion = sr.ReadStringDirect();
      resSuburb = sr.ReadStringDirect();
      resTown = sr.ReadStringDirect();
      tel = sr.ReadStringDirect();
      web = sr.ReadStringDirect();
      yearEnd = sr.ReadStringDirect();
      industry = sr.ReadStringDirect();
      sector = sr.ReadStringDirect();
      subSector = sr.ReadStringDirect();
      superSector = sr.ReadStringDirect();
      // Attorney, BrandName, Business, Bank and Auditor entries are each rebuilt from two
      // consecutive strings taken straight from the stream.
      int iAttorneysCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iAttorneysCount; i++)
        attorneys.Add(new Attorney(sr.ReadStringDirect(), sr.ReadStringDirect()));
      int iDirectorsCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iDirectorsCount; i++)
      {
        // Director entries, unlike the others, read themselves from the stream through
        // Director.Read.
        Director dir = new Director();
        dir.Read(sr);
        // Added through the Directors property, whose getter sorts the list before each Add.
        Directors.Add(dir);
      }
      int iBrandNamesCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iBrandNamesCount; i++)
        brandNames.Add(new BrandName(sr.ReadStringDirect(), sr.ReadStringDirect()));

      int iNatureOfBusinessCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iNatureOfBusinessCount; i++)
        natureOfBusiness.Add(new Business(sr.ReadStringDirect(), sr.ReadStringDirect()));
      int iBanksCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iBanksCount; i++)
        banks.Add(new Bank(sr.ReadStringDirect(), sr.ReadStringDirect()));
      int iAuditorsCount = sr.ReadOptimizedInt32();
      for (int i = 0; i < iAuditorsCount; i++)
        auditors.Add(new Auditor(sr.ReadStringDirect(), sr.ReadStringDirect()));
      // The date comes last, after all six lists.
      updatedDate = sr.ReadOptimizedDateTime();
    }

    /// <summary>
    /// Each list is written through its property, so it is sorted in place first, and its count and
    /// entries follow in sorted order.
    /// </summary>
    public void Write(SerializationWriter sw)
    {
      sw.WriteStringDirect(symbol);
      sw.WriteStringDirect(companyFullName);
      sw.WriteStringDirect(companyRegNum);
      sw.WriteStringDirect(companySecretary);
      sw.WriteStringDirect(contact);
      sw.WriteStringDirect(email);
      sw.WriteStringDirect(fax);
      sw.WriteStringDirect(numberOfEmployees);
      sw.WriteStringDirect(postAddr);
      sw.WriteStringDirect(postCD);
      sw.WriteStringDirect(postRegion);
      sw.WriteStringDirect(postSuburd);
      sw.WriteStringDirect(postTown);
      sw.WriteStringDirect(resAddr);
      sw.WriteStringDirect(resCD);
      sw.WriteStringDirect(resRegion);
      sw.WriteStringDirect(resSuburb);
      sw.WriteStringDirect(resTown);
      sw.WriteStringDirect(tel);
      sw.WriteStringDirect(web);
      sw.WriteStringDirect(yearEnd);
      sw.WriteStringDirect(industry);
      sw.WriteStringDirect(sector);
      sw.WriteStringDirect(subSector);
      sw.WriteStringDirect(superSector);
      // The count goes before the entries so that Read knows how many entries to consume.
      sw.WriteOptimized(Attorneys.Count);
      foreach (Attorney attorney in Attorneys)
        attorney.Write(sw);
      sw.WriteOptimized(Directors.Count);
      foreach (Director director in Directors)
        director.Write(sw);
      sw.WriteOptimized(BrandNames.Count);
      foreach (BrandName brandName in BrandNames)
        brandName.Write(sw);
      sw.WriteOptimized(NatureOfBusiness.Count);
      foreach (Business business in NatureOfBusiness)
        business.Write(sw);
      sw.WriteOptimized(Banks.Count);
      foreach (Bank bank in Banks)
        bank.Write(sw);
      sw.WriteOptimized(Auditors.Count);
      foreach (Auditor auditor in Auditors)
        auditor.Write(sw);
      sw.WriteOptimized(updatedDate);
    }

    public bool Compare(IFinancial obj)
    {
      return ObjectComparer.CompareObj(this, obj);
    }
  }

  /// <summary>
  /// One trade name for a company, keyed by symbol. CompanyInfo sorts lists of these with the
  /// CompareTo below.
  /// </summary>
  public class BrandName : IComparable
  {
    #region Data
    private string symbol;
    private string tradeNameBrands;
    #endregion

    #region Properties
    public string Symbol
    {
      get { return symbol; }
      set { symbol = value; }
    }
    public string TradeNameBrands
    {
      get { return tradeNameBrands; }
      set { tradeNameBrands = value; }
    }

    #endregion

    public BrandName() { }

    public BrandName(string symbol, string tradeNameBrands)
    {
      this.symbol = symbol;
      this.tradeNameBrands = tradeNameBrands;
    }

    /// <summary>
    /// Takes the symbol from the caller and only the TradeNameBrands child from the node. Other
    /// children are ignored, and if that child is absent the name stays null, which makes the entry
    /// sort first.
    /// </summary>
    public BrandName(string symbol, XmlNode node)
    {
      this.symbol = symbol;
      foreach (XmlNode nd in node.ChildNodes)
      {
        switch (nd.Name)
        {
          case "TradeNameBrands": tradeNameBrands = nd.InnerText;
            break;
        }
      }
    }

    /// <summary>
    /// Reads the same two strings, in the same order, that Write emits.
    /// </summary>
    public void Read(SerializationReader sr)
    {
      symbol = sr.ReadStringDirect();
      tradeNameBrands = sr.ReadStringDirect();
    }

    public void Write(SerializationWriter sw)
    {
      sw.WriteStringDirect(symbol);
      sw.WriteStringDirect(tradeNameBrands);
    }

    /// <summary>
    /// Compares by tradeNameBrands alone; a null name sorts first. An argument that is not a
    /// BrandName throws, and that exception surfaces from the list sort in CompanyInfo.
    /// </summary>
    public int CompareTo(object obj)
    {
      return string.Compare(tradeNameBrands, (obj as BrandName).tradeNameBrands);
    }
  }

  /// <summary>
  /// One nature-of-business line for a company. Lists of these sort by natureOfBus using a
  /// culture-sensitive string comparison.
  /// </summary>
  public class Business : IComparable
  {
    #region Data
    private string symbol;
    private string natureOfBus;
    #endregion

    #region Properties
    public string Symbol
    {
      get { return symbol; }
      set { symbol = value; }
    }
    public string NatureOfBus
    {
      get { return natureOfBus; }
      set { natureOfBus = value; }
    }

    #endregion

    public Business() { }

    public Business(string symbol, string natureOfBus)
    {
      this.symbol = symbol;
      this.natureOfBus = natureOfBus;
    }

    /// <summary>
    /// Only the NatureOfBus child is read; if it is missing, natureOfBus stays null.
    /// </summary>
    public Business(string symbol, XmlNode node)
    {
      this.symbol = symbol;
      foreach (XmlNode nd in node.ChildNodes)
      {
        switch (nd.Name)
        {
          case "NatureOfBus": natureOfBus = nd.InnerText;
            break;
        }
      }
    }

    public void Read(SerializationReader sr)
    {
      symbol = sr.ReadStringDirect();
      natureOfBus = sr.ReadStringDirect();
    }

    /// <summary>
    /// Writes symbol then natureOfBus, the order Read expects.
    /// </summary>
    public void Write(SerializationWriter sw)
    {
      sw.WriteStringDirect(symbol);
      sw.WriteStringDirect(natureOfBus);
    }

    /// <summary>
    /// A null natureOfBus or an argument of another type throws during the
    /// list sort.
    /// </summary>
    public int CompareTo(object obj)
    {
      return natureOfBus.CompareTo((obj as Business).natureOfBus);
    }
  }
}
