/*
 * Bindable, protobuf-serializable snapshot of one silo auction and its list of bids. Most setters
 * raise PropertyChanged with their property name so bound views refresh. Decode deserializes bytes
 * into a temporary instance and passes it to Update, which assigns only fields whose values
 * differ, so subscribers hear only about real changes. Encode writes the current state through
 * protobuf-net, including every SiloAuctionBook in BookList.
 */
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class SiloAuction : INotifyPropertyChanged
    {

        private int id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
          get { return this.id; }
          set
          {
            // The field is set before the event fires, so handlers that read the property see the
            // new value. A direct assignment raises the event even when the value is unchanged.
            this.id = value;
            this.NotifyPropertyChanged("Id");
          }
        }

        private string siloLocation;
        [ProtoMember(2, IsRequired = true)]
        public string SiloLocation
        {
          get { return this.siloLocation; }
          set
          {
            this.siloLocation = value;
            this.NotifyPropertyChanged("SiloLocation");
          }
        }

        private string grade;
        [ProtoMember(3, IsRequired = true)]
        public string Grade
        {
          get { return this.grade; }
          set
          {
            this.grade = value;
            this.NotifyPropertyChanged("Grade");
          }
        }

        private string origin;
        [ProtoMember(4, IsRequired = true)]
        public string Origin
        {
          get { return this.origin; }
          set
          {
            this.origin = value;
            this.NotifyPropertyChanged("Origin");
          }
        }

        private string symbol;
        [ProtoMember(5, IsRequired = true)]
        public string Symbol
        {
          get { return symbol; }
          set
          {
            symbol = value;
            this.NotifyPropertyChanged("Symbol");
          }
        }

        private int quantityOnOffer;
        [ProtoMember(6, IsRequired = true)]
        public int QuantityOnOffer
        {
          get { return this.quantityOnOffer; }
          set
          {
            this.quantityOnOffer = value;
            this.NotifyPropertyChanged("QuantityOnOffer");
          }
        }

        private double bestPremium;
        /// <summary>
        /// BestPremium, High, Low and VolumeTraded are doubles; Update compares them exactly, so
        /// any bit-level difference counts as a change and a NaN value always counts as one.
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public double BestPremium
        {
          get { return this.bestPremium; }
          set
          {
            this.bestPremium = value;
            this.NotifyPropertyChanged("BestPremium");
          }
        }

        private int quantityBid;
        [ProtoMember(8, IsRequired = true)]
        public int QuantityBid
        {
          get { return this.quantityBid; }
          set
          {
            this.quantityBid = value;
            this.NotifyPropertyChanged("QuantityBid");
          }
        }

        private double high;
        [ProtoMember(9, IsRequired = true)]
        public double High
        {
          get { return this.high; }
          set
          {
            this.high = value;
            this.NotifyPropertyChanged("High");
          }
        }

        private double low;
        [ProtoMember(10, IsRequired = true)]
        public double Low
        {
          get { return this.low; }
          set
          {
            this.low = value;
            this.NotifyPropertyChanged("Low");
          }
        }

        private double volumeTraded;
        [ProtoMember(11, IsRequired = true)]
        public double VolumeTraded
        {
          get { return this.volumeTraded; }
          set
          {
            this.volumeTraded = value;
            this.NotifyPropertyChanged("VolumeTraded");
          }
        }

        /// <summary>
        /// Member 12 is a repeated list of SiloAuctionBook messages, each encoded with that class's
        /// own tags.
        /// </summary>
        private List<SiloAuctionBook> bookList;
        [ProtoMember(12, IsRequired = true)]
        public List<SiloAuctionBook> BookList
        {
          get
          {
            // Creating the list lazily means the getter never returns null. Assigning null is
            // accepted, and the next read replaces it with an empty list.
            if (bookList == null)
              bookList = new List<SiloAuctionBook>();

            return bookList;
          }
          set
          {
            // No PropertyChanged is raised here, so views bound to BookList are not notified when
            // Update swaps in a new list.
            bookList = value;
          }
        }

        private string gradeDescription;
        [ProtoMember(13, IsRequired = true)]
        public string GradeDescription
        {
          get { return gradeDescription; }
          set
          {
            // Unlike the other scalar properties, GradeDescription raises no PropertyChanged when
            // set.
            gradeDescription = value;
          }
        }

        #region NotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
          // With no subscribers the event is null and nothing is raised; otherwise every handler
          // receives this instance and the property name.
          if (PropertyChanged != null)
          {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
          }
        }

        #endregion

        /// <summary>
        /// Compares each field before assigning, so equal values raise no event. Id is not copied,
        /// so the target keeps its own Id, including after Decode.
        /// </summary>
        public void Update(SiloAuction update)
        {
          if (this.SiloLocation != update.SiloLocation) { this.SiloLocation = update.SiloLocation; }
          if (this.Grade != update.Grade) { this.Grade = update.Grade; }
          if (this.Origin != update.Origin) { this.Origin = update.Origin; }
          if (this.Symbol != update.Symbol) { this.Symbol = update.Symbol; }
          if (this.QuantityOnOffer != update.QuantityOnOffer) { this.QuantityOnOffer = update.QuantityOnOffer; }
          if (this.BestPremium != update.BestPremium) { this.BestPremium = update.BestPremium; }
          if (this.QuantityBid != update.QuantityBid) { this.QuantityBid = update.QuantityBid; }
          if (this.High != update.High) { this.High = update.High; }
          if (this.Low != update.Low) { this.Low = update.Low; }
          if (this.VolumeTraded != update.VolumeTraded) { this.VolumeTraded = update.VolumeTraded; }
          if (this.GradeDescription != update.GradeDescription) { this.GradeDescription = update.GradeDescription; }
          // The list is replaced by reference, not merged, so this instance shares the same
          // SiloAuctionBook objects as update. Reading update.BookList through its getter means
          // the assigned list is never null.
          this.BookList = update.BookList;
        }

        #region IByteStream

        public byte[] Encode()
        {
          var ms = new MemoryStream();
          // Writes all thirteen tagged members; IsRequired makes protobuf-net include members even
          // at their default values.
          Serializer.Serialize(ms, this);
          return ms.ToArray();
        }

        public void Decode(byte[] data)
        {
          // Going through Update instead of copying fields raises a change event for each field
          // that differs, and leaves Id untouched.
          SiloAuction decoded = Serializer.Deserialize<SiloAuction>(new MemoryStream(data));
          this.Update(decoded);
        }

        #endregion
    }
}
