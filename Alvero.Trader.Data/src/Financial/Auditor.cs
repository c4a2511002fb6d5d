/*
 * Holds an auditor record: a symbol and a description. It is built from arguments, from an XML
 * node's children, or from a binary stream, and it can be written back to that stream. Sorting
 * compares descriptions.
 */
using System;
using System.Xml;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class Auditor : IComparable
    {
        private string symbol,
                       description;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public string Description { get { return description; } set { description = value; } }

        public Auditor() { }
        public Auditor(
        string symbol,
        string description)
        {
            this.symbol = symbol;
            this.description = description;
        }

        public Auditor(string symbol, XmlNode node)
        {
            // The symbol comes from the caller, not the node, so the XML only has to carry the
            // descriptive fields.
            this.symbol = symbol;
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Description": description = n.InnerText; break;
                }
            }
        }

        /// <summary>
        /// Strings are read in the order Write emits them, symbol then description, so the two
        /// methods must change together.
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
        /// The argument is expected to be an Auditor, and ordering uses only the description field.
        /// </summary>
        public int CompareTo(object obj) { return description.CompareTo((obj as Auditor).description); }
    }
}
