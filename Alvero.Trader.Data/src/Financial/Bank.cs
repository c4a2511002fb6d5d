/*
 * Holds a bank record: a symbol and a description. It loads from arguments, from the children of
 * an XML node, or from a binary stream, and Write mirrors Read. Ordering by description lets
 * collections of banks sort alphabetically.
 */
using System;
using System.Xml;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class Bank : IComparable
    {
        private string symbol,
                       description;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public string Description { get { return description; } set { description = value; } }

        public Bank() { }
        public Bank(
        string symbol,
        string description)
        {
            this.symbol = symbol;
            this.description = description;
        }

        public Bank(string symbol, XmlNode node)
        {
            this.symbol = symbol;
            // Each child is matched by element name, and only Description is used, so extra or
            // unknown elements in the XML are silently ignored.
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Description": description = n.InnerText; break;
                }
            }
        }

        /// <summary>
        /// Read must see exactly the two strings Write produced, in the same order, or the fields
        /// shift.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            description = sr.ReadStringDirect();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(description);
        }

        /// <summary>
        /// The argument must be a Bank, and the comparison uses only its description.
        /// </summary>
        public int CompareTo(object obj) { return description.CompareTo((obj as Bank).description); }
    }
}
