/*
 * Holds one notification about an order and copies it to and from a binary stream. Write emits the
 * fields in a fixed sequence and Read consumes them in the same sequence with matching types, so a
 * record written by Write can be read back by Read. Changing the order or types in one method
 * without the other misaligns every later field.
 */
using System;
using System.Data.OleDb;
using System.IO;
using Alvero.Serialization.Fast;
namespace Alvero.Trader.Data
{
    public class OrderNotification
    {
        #region Properties
        DateTime creationDate;
        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        int orderId;
        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        int? orderStatusId;
        public int? OrderStatusId
        {
            get { return orderStatusId; }
            // Null is stored as 0, so after any assignment the property holds a value; Write
            // also treats an unassigned value as 0.
            set { if (!value.HasValue) value = 0; orderStatusId = value; }
        }

        int priority;
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        string priorityDescription;
        public string PriorityDescription
        {
            get { return priorityDescription; }
            set { priorityDescription = value; }
        }

        int userId;
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Defaults to false, so a new notification starts unread.
        /// </summary>
        bool messageRead = false;
        public bool MessageRead
        {
            get { return messageRead; }
            set { messageRead = value; }
        }
        #endregion

        #region Constructor
        public OrderNotification()
        { }
        #endregion


        /// <summary>
        /// Fills this instance from the stream's current position. If the stream ends partway
        /// through a record, the reader throws and the fields read before that point stay assigned.
        /// </summary>
        public void Read(BinaryReader sr)
        {
            // Write stores CreationDate.Ticks as an Int64, and that value is passed to FromBinary
            // here.
            CreationDate = DateTime.FromBinary(sr.ReadInt64());
            Id = sr.ReadInt32();
            Message = sr.ReadString();
            OrderId = sr.ReadInt32();
            OrderStatusId = sr.ReadInt32();
            Priority = sr.ReadInt32();
            PriorityDescription = sr.ReadString();
            UserId = sr.ReadInt32();
            MessageRead = sr.ReadBoolean();
        }

        public void Write(BinaryWriter sw)
        {
            sw.Write(CreationDate.Ticks);
            sw.Write(Id);
            // BinaryWriter rejects a null string, so Message and PriorityDescription must be set
            // before Write is called.
            sw.Write(Message);
            sw.Write(OrderId);
            // An unassigned status is written as 0, so Read restores it as 0 rather than null.
            sw.Write(OrderStatusId.GetValueOrDefault());
            sw.Write(Priority);
            sw.Write(PriorityDescription);
            sw.Write(UserId);
            sw.Write(MessageRead);
        }
    }
}
