/*
 * Holds an attorney record: a symbol plus a free-text description. It can be filled from
 * constructor arguments, from the child elements of an XML node, or from a binary stream that
 * Write produced. Instances sort by description.
 */
using System;
using System.Xml;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class Attorney : IComparable
    {
        private string symbol,
                           description;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public string Description { get { return description; } set { description = value; } }

        public Attorney() { }
        public Attorney(
        string symbol,
        string description)
        {
            this.symbol = symbol;
            this.description = description;
        }

        public Attorney(string symbol, XmlNode node)
        {
            this.symbol = symbol;
            // Only a child element named Description is used and other children are skipped, so
            // description stays null if the node has none.
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Description": description = n.InnerText; break;
                }
            }
        }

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
        /// obj must be an Attorney, and the order is decided by Description alone, so two attorneys
        /// with equal descriptions compare as 0.
        /// </summary>
        public int CompareTo(object obj) { return Description.CompareTo((obj as Attorney).Description); }
    }
}
