/*
 * Defines the protobuf messages for silo auctions and their orders: a batch holding arrays of
 * both, action wrappers pairing an Action value with one auction or order, and the order itself.
 * Each message except the empty RequestSiloFiles turns itself into bytes with Encode and back with
 * Decode, which deserializes a fresh instance and copies its contents into the current one so
 * existing references stay valid. SiloAuctionOrder also raises PropertyChanged from every setter,
 * and its Decode goes through Update, so bound listeners hear only about fields whose values
 * actually differ.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Alvero.GardeVex.Data {
    [ProtoContract]
    public class SiloAuctionFiles {
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds its default value; the
        /// same holds for every required member in this file.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public SiloAuction[] SiloAuctions;

        [ProtoMember(2, IsRequired = true)]
        public SiloAuctionOrder[] SiloAuctionOrders;

        /// <summary>
        /// Serializes into a growable in-memory stream and returns the written bytes as a new array
        /// sized to the message.
        /// </summary>
        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// The arrays are taken by reference from the freshly decoded message, replacing rather
        /// than merging whatever this batch held before.
        /// </summary>
        public void Decode(byte[] data) {
            SiloAuctionFiles msg = ProtoBuf.Serializer.Deserialize<SiloAuctionFiles>(new System.IO.MemoryStream(data));
            SiloAuctions = msg.SiloAuctions;
            SiloAuctionOrders = msg.SiloAuctionOrders;
        }


    }

    public class RequestSiloFiles {

    }

    [Serializable()]
    [ProtoContract]
    public class SiloAuctionOrderAction {
        [ProtoMember(1, IsRequired = true)]
        public Action MyAction;
        [ProtoMember(2, IsRequired = true)]
        public SiloAuctionOrder OrderData;

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Both fields are overwritten from the decoded copy; OrderData becomes the new order
        /// object, not an update of the old one.
        /// </summary>
        public void Decode(byte[] data) {
            SiloAuctionOrderAction msg = ProtoBuf.Serializer.Deserialize<SiloAuctionOrderAction>(new System.IO.MemoryStream(data));
            MyAction = msg.MyAction;
            OrderData = msg.OrderData;
        }
    }

    [Serializable()]
    [ProtoContract]
    public class SiloAuctionAction {

        [ProtoMember(1, IsRequired = true)]
        public Action MyAction;

        [ProtoMember(2, IsRequired = true)]
        public SiloAuction AuctionData;

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Same copy-over pattern as the order action: AuctionData is replaced by the decoded
        /// auction object.
        /// </summary>
        public void Decode(byte[] data) {
            SiloAuctionAction msg = ProtoBuf.Serializer.Deserialize<SiloAuctionAction>(new System.IO.MemoryStream(data));
            MyAction = msg.MyAction;
            AuctionData = msg.AuctionData;
        }
    }

    /// <summary>
    /// Order record for data binding: each property has a fixed protobuf field number from 1 to 14
    /// that must not be renumbered once bytes are stored or sent.
    /// </summary>
    [ProtoContract]
    public class SiloAuctionOrder : INotifyPropertyChanged {

        private int orderSequence;
        [ProtoMember(1, IsRequired = true)]
        public int OrderSequence {
            get { return orderSequence; }
            // Setters raise PropertyChanged even when the new value equals the old one; Update
            // compares first to avoid such empty notifications.
            set { orderSequence = value; NotifyPropertyChanged("OrderSequence"); }
        }

        private int auctionContractSequence;
        [ProtoMember(2, IsRequired = true)]
        public int AuctionContractSequence {
            get { return auctionContractSequence; }
            set { auctionContractSequence = value; NotifyPropertyChanged("AuctionContractSequence"); }
        }
        private string symbol;
        [ProtoMember(3, IsRequired = true)]
        public string Symbol {
            get { return symbol; }
            set { symbol = value; NotifyPropertyChanged("Symbol"); }
        }
        private string origin;

        [ProtoMember(4, IsRequired = true)]
        public string Origin {
            get { return origin; }
            set { origin = value; NotifyPropertyChanged("Origin"); }
        }
        private string grade;

        [ProtoMember(5, IsRequired = true)]
        public string Grade {
            get { return grade; }
            set { grade = value; NotifyPropertyChanged("Grade"); }
        }
        private string location;

        [ProtoMember(6, IsRequired = true)]
        public string Location {
            get { return location; }
            set { location = value; NotifyPropertyChanged("Location"); }
        }
        private string gradeDescription;

        [ProtoMember(7, IsRequired = true)]
        public string GradeDescription {
            get { return gradeDescription; }
            set { gradeDescription = value; NotifyPropertyChanged("GradeDescription"); }
        }
        private string memberCode;

        [ProtoMember(8, IsRequired = true)]
        public string MemberCode {
            get { return memberCode; }
            set { memberCode = value; NotifyPropertyChanged("MemberCode"); }
        }
        private string clientCode;

        [ProtoMember(9, IsRequired = true)]
        public string ClientCode {
            get { return clientCode; }
            set { clientCode = value; NotifyPropertyChanged("ClientCode"); }
        }
        private string subAccount;

        [ProtoMember(10, IsRequired = true)]
        public string SubAccount {
            get { return subAccount; }
            set { subAccount = value; NotifyPropertyChanged("SubAccount"); }
        }
        private int quantity;

        [ProtoMember(11, IsRequired = true)]
        public int Quantity {
            get { return quantity; }
            set { quantity = value; NotifyPropertyChanged("Quantity"); }
        }
        private double premium;

        [ProtoMember(12, IsRequired = true)]
        public double Premium {
            get { return premium; }
            set { premium = value; NotifyPropertyChanged("Premium"); }
        }
        private DateTime enteredDate;

        [ProtoMember(13, IsRequired = true)]
        public DateTime EnteredDate {
            get { return enteredDate; }
            set { enteredDate = value; NotifyPropertyChanged("EnteredDate"); }
        }
        private int allocatedQuantity;

        [ProtoMember(14, IsRequired = true)]
        public int AllocatedQuantity {
            get { return allocatedQuantity; }
            set { allocatedQuantity = value; NotifyPropertyChanged("AllocatedQuantity"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        // Called by the set accessor of each property.
        private void NotifyPropertyChanged(String info) {
            // The event field is null while nobody is subscribed, so the check avoids invoking a
            // missing delegate.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copies each of the fourteen properties from update only where it differs, so every
        /// assignment fires one PropertyChanged in the order checked here; an order updated with an
        /// identical copy raises no events. Strings compare by value, and null differs from an
        /// empty string.
        /// </summary>
        public void Update(SiloAuctionOrder update) {
            if (AllocatedQuantity != update.AllocatedQuantity)
                AllocatedQuantity = update.AllocatedQuantity;
            if (AuctionContractSequence != update.AuctionContractSequence)
                AuctionContractSequence = update.AuctionContractSequence;
            if (ClientCode != update.ClientCode)
                ClientCode = update.ClientCode;
            // DateTime equality compares ticks only, so a value that differs just in Kind is not
            // copied.
            if (EnteredDate != update.EnteredDate)
                EnteredDate = update.EnteredDate;
            if (Grade != update.Grade)
                Grade = update.Grade;
            if (GradeDescription != update.GradeDescription)
                GradeDescription = update.GradeDescription;
            if (Location != update.Location)
                Location = update.Location;
            if (MemberCode != update.MemberCode)
                MemberCode = update.MemberCode;
            if (OrderSequence != update.OrderSequence)
                OrderSequence = update.OrderSequence;
            if (Origin != update.Origin)
                Origin = update.Origin;
            // A NaN premium never equals itself, so it is reassigned and notified on every call.
            if (Premium != update.Premium)
                Premium = update.Premium;
            if (Quantity != update.Quantity)
                Quantity = update.Quantity;
            if (SubAccount != update.SubAccount)
                SubAccount = update.SubAccount;
            if (Symbol != update.Symbol)
                Symbol = update.Symbol;
        }

        public byte[] Encode() {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Decoding an order identical to the current one changes nothing and raises no events; a
        /// deserialization failure throws before any field is touched.
        /// </summary>
        public void Decode(byte[] data) {
            SiloAuctionOrder msg = ProtoBuf.Serializer.Deserialize<SiloAuctionOrder>(new System.IO.MemoryStream(data));
            Update(msg);
        }
    }
}//Alvero.GardeVex.Data
