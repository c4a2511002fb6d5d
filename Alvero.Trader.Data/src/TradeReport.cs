/*
 * Holds one trade report as a plain record whose setters do no checks, and saves it to or loads it
 * from a binary stream. Write and Read list the fields in the same order, starting with
 * CounterParty, and must stay in step for saved data to load.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data
{
    public class TradeReport
    {
        /// <summary>
        /// Stored as a byte so it is written in one byte; Exchange casts to and from the enum.
        /// </summary>
        private byte exchange;

        public Exchange Exchange
        {
            get { return (Exchange)exchange; }
            set { exchange = (byte)value; }
        }

        private string symbol;

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        private string symbolName;

        public string SymbolName
        {
            get { return symbolName; }
            set { symbolName = value; }
        }

        /// <summary>
        /// Also kept as a byte and written and read as one byte, like exchange.
        /// </summary>
        private byte side;

        public Side Side
        {
            get { return (Side)side; }
            set { side = (byte)value; }
        }

        private string orderid;

        public string OrderID
        {
            get { return orderid; }
            set { orderid = value; }
        }

        private string account;

        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        private char capacity;

        public char Capacity
        {
            get { return capacity; }
            set { capacity = value; }
        }

        private string exchangeid;

        public string ExchangeID
        {
            get { return exchangeid; }
            set { exchangeid = value; }
        }

        private DateTime transacttime;

        public DateTime TransactTime
        {
            get { return transacttime; }
            set { transacttime = value; }
        }

        private int qty;

        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        private double price;

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        private string broker;

        public string Broker
        {
            get { return broker; }
            set { broker = value; }
        }

        private string counterParty;

        public string CounterParty
        {
            get { return counterParty; }
            set { counterParty = value; }
        }

        private string trader;

        public string Trader
        {
            get { return trader; }
            set { trader = value; }
        }        

        private string subAccount;

        public string SubAccount
        {
            get { return subAccount; }
            set { subAccount = value; }
        }

        public void Write(BinaryWriter sw)
        {
            // Every string field must be non-null, since BinaryWriter.Write(string) throws on
            // null.
            sw.Write(counterParty);
            sw.Write(exchange);
            sw.Write(account);
            sw.Write(broker);
            // Written as a char in the writer's encoding and read back with ReadChar.
            sw.Write(capacity);
            sw.Write(orderid);
            sw.Write(side);
            sw.Write(symbol);
            sw.Write(symbolName);
            sw.Write(trader);
            // TransactTime is written as its Ticks, so its DateTimeKind is not kept.
            sw.Write(transacttime.Ticks);
            sw.Write(exchangeid);
            sw.Write(price);
            sw.Write(qty);
            sw.Write(subAccount);
        }

        public void Read(BinaryReader sr)
        {
            // Reads the fields in Write's order. The DateTime rebuilt from ticks has
            // DateTimeKind.Unspecified.
            counterParty = sr.ReadString();
            exchange = sr.ReadByte();
            account = sr.ReadString();
            broker = sr.ReadString();
            capacity = sr.ReadChar();
            orderid = sr.ReadString();
            side = sr.ReadByte();
            symbol = sr.ReadString();
            symbolName = sr.ReadString();
            trader = sr.ReadString();
            transacttime = new DateTime(sr.ReadInt64());
            exchangeid = sr.ReadString();
            price = sr.ReadDouble();
            qty = sr.ReadInt32();
            subAccount = sr.ReadString();
        }
    }
}
