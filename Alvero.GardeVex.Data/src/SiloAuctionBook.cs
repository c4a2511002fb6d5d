/*
 * One bid in a silo auction's book: member code, bid quantity and premium. It is protobuf-tagged
 * so it can travel inside SiloAuction.BookList. Its setters raise PropertyChanged, and Update
 * copies only values that differ.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Alvero.GardeVex.Data
{
  [ProtoContract]
  public class SiloAuctionBook : INotifyPropertyChanged
  {

    private int id;
    [ProtoMember(1, IsRequired = true)]
    public int Id
    {
      get { return this.id; }
      set
      {
        // The field is assigned before notification, so handlers see the new value. The event
        // fires even when the value is unchanged.
        this.id = value;
        this.NotifyPropertyChanged("Id");
      }
    }


    private string memberCode;
    [ProtoMember(2, IsRequired = true)]
    public string MemberCode
    {
      get { return this.memberCode; }
      set
      {
        this.memberCode = value;
        this.NotifyPropertyChanged("MemberCode");
      }
    }

    private int bidQuantity;
    [ProtoMember(3, IsRequired = true)]
    public int BidQuantity
    {
      get { return this.bidQuantity; }
      set
      {
        this.bidQuantity = value;
        this.NotifyPropertyChanged("BidQuantity");
      }
    }

    private double premium;
    /// <summary>
    /// Premium is a double; tag 4 encodes it as a 64-bit floating-point value.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public double Premium
    {
      get { return this.premium; }
      set
      {
        premium = value;
        this.NotifyPropertyChanged("Premium");
      }
    }

    #region NotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(string info)
    {
      // Skips raising when no handler is attached; otherwise passes this instance and the property
      // name.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    #endregion

    /// <summary>
    /// Id is not copied, so the target keeps its own Id. Premium is compared exactly as a double,
    /// so only an identical value suppresses the event.
    /// </summary>
    public void Update(SiloAuctionBook update)
    {
      if (this.MemberCode != update.MemberCode) { this.MemberCode = update.MemberCode; }
      if (this.BidQuantity != update.BidQuantity) { this.BidQuantity = update.BidQuantity; }
      if (this.Premium != update.Premium) { this.Premium = update.Premium; }
    }
  }
}
