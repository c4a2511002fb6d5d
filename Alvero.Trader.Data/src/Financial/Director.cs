/*
 * Holds one director of the entity named by the symbol, with seven text fields for name, role and
 * country. It is filled from arguments, from an XML node whose child element names match the
 * fields, or from a binary stream laid out by Write. Read and Write list the fields in the same
 * fixed order. Directors sort by surname, then initials, then title, joined into one string.
 */
using System;
using System.Xml;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class Director : IComparable
    {
        /// <summary>
        /// All eight fields are plain strings, and any of them may remain null when built from XML
        /// or the parameterless constructor.
        /// </summary>
        private string symbol,
                       country,
                       initials,
                       position,
                       qualifications,
                       surname,
                       title,
                       type;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public string Country { get { return country; } set { country = value; } }
        public string Initials { get { return initials; } set { initials = value; } }
        public string Position { get { return position; } set { position = value; } }
        public string Qualifications { get { return qualifications; } set { qualifications = value; } }
        public string Surname { get { return surname; } set { surname = value; } }
        public string Title { get { return title; } set { title = value; } }
        public string Type { get { return type; } set { type = value; } }

        public Director() { }
        public Director(
        string symbol,
        string country,
        string initials,
        string position,
        string qualifications,
        string surname,
        string title,
        string type)
        {
            this.symbol = symbol;
            this.country = country;
            this.initials = initials;
            this.position = position;
            this.qualifications = qualifications;
            this.surname = surname;
            this.title = title;
            this.type = type;
        }

        /// <summary>
        /// A child element sets the field of the same name. Elements that are absent leave their
        /// field null, and unrecognised ones are ignored. When a name repeats, the later element
        /// overwrites the earlier value.
        /// </summary>
        public Director(string symbol, XmlNode node)
        {
            this.symbol = symbol;
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Country": country = n.InnerText; break;
                    case "Initials": initials = n.InnerText; break;
                    case "Position": position = n.InnerText; break;
                    case "Qualifications": qualifications = n.InnerText; break;
                    case "Surname": surname = n.InnerText; break;
                    case "Title": title = n.InnerText; break;
                    case "Type": type = n.InnerText; break;
                }
            }
        }

        /// <summary>
        /// The order symbol, country, initials, position, qualifications, surname, title, type must
        /// match Write exactly, since the stream carries no field names.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            country = sr.ReadStringDirect();
            initials = sr.ReadStringDirect();
            position = sr.ReadStringDirect();
            qualifications = sr.ReadStringDirect();
            surname = sr.ReadStringDirect();
            title = sr.ReadStringDirect();
            type = sr.ReadStringDirect();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(country);
            sw.WriteStringDirect(initials);
            sw.WriteStringDirect(position);
            sw.WriteStringDirect(qualifications);
            sw.WriteStringDirect(surname);
            sw.WriteStringDirect(title);
            sw.WriteStringDirect(type);
        }

        /// <summary>
        /// obj must be a Director. For example, surname "Smith", initials "J" and title "Mr" give
        /// the key "SmithJMr", which sorts after "SmithAMrs".
        /// </summary>
        public int CompareTo(object obj)
        {
            // In C#, concatenating a null part adds nothing, so a director with no initials is
            // keyed on surname and title alone.
            string a = surname + initials + title,
                   b = (obj as Director).surname + (obj as Director).initials + (obj as Director).title;
            return a.CompareTo(b);
        }
    }
}
