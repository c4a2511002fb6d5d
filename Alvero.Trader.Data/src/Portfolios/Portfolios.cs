/*
 * Holds a portfolio record (id, name, description, creation date, and lists of transactions and
 * positions) and a transaction record (date, type, instrument, quantity, price, debit and credit).
 * Both types only store data; nothing here derives one value from another or keeps the positions
 * in step with the transactions. Transactions implement IComparable, so a list of them can be
 * sorted by date. The transaction type and instrument kind are stored as ints and converted to and
 * from their enums in the properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Serialization;
using Alvero.Serialization;
using Alvero.Serialization.Fast;
namespace Alvero.Trader.Data.Portfolios
{
    public class Portfolio
    {
        string id;
        string name;
        string description;
        DateTime creationDate;
        /// <summary>
        /// Only the two lists carry FieldTransient; the four scalar fields have no attribute. No
        /// constructor creates either list, so both stay null until their setters are called.
        /// </summary>
        [FieldTransient()]
        List<PortfolioTransaction> transactions;
        [FieldTransient()]
        List<PortfolioPosition> positions;

        public string Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return creationDate;
            }

            set
            {
                creationDate = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so a caller that adds to it changes this
        /// portfolio's contents directly; it returns null if nothing was assigned.
        /// </summary>
        public List<PortfolioTransaction> Transactions
        {
            get
            {
                return transactions;
            }

            set
            {
                transactions = value;
            }
        }

        public List<PortfolioPosition> Positions
        {
            get
            {
                return positions;
            }

            set
            {
                positions = value;
            }
        }

        void AddTransAction(PortfolioTransaction transaction)
        {

        }
        public void BuyInstrument(PortfolioTransaction transaction)
        {

        }
        public void SellInstrument(PortfolioTransaction transaction)
        {

        }
        /// <summary>
        /// Returns the name alone, which is null when Name was never set.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public class PortfolioTransaction : IComparable
    {
        string portfolioID;
        string transactionID;
        string transactionReff;

        DateTime transactionDate;
        /// <summary>
        /// Kept as an int rather than the enum; the TransactionType property casts both ways
        /// without checking, so any int round-trips, even one with no named enum member.
        /// </summary>
        int transactionType; // TransActionTypes

        /// <summary>
        /// Uses the same int-backed pattern as transactionType, exposed through the InstrumentType
        /// property.
        /// </summary>
        int instrumentType; // InstrumentTypes
        string transactionInstrumentSymbol;
        string transactionInstrument;

        string description;
        double quantity;
        double price;

        /// <summary>
        /// Both default to 0, and nothing in this class computes them from quantity and price;
        /// callers must set them explicitly.
        /// </summary>
        double debit, credit;

        #region Properties
        public string PortfolioID
        {
            get
            {
                return portfolioID;
            }

            set
            {
                portfolioID = value;
            }
        }

        public string TransactionID
        {
            get
            {
                return transactionID;
            }

            set
            {
                transactionID = value;
            }
        }

        public string TransactionReff
        {
            get
            {
                return transactionReff;
            }

            set
            {
                transactionReff = value;
            }
        }

        public DateTime TransactionDate
        {
            get
            {
                return transactionDate;
            }

            set
            {
                transactionDate = value;
            }
        }

        public TransActionTypes TransactionType
        {
            get
            {
                return (TransActionTypes)transactionType;
            }

            set
            {
                transactionType = (int)value;
            }
        }

        /// <summary>
        /// Enum ToString yields the member name, or the plain number as text when the stored int
        /// matches no member.
        /// </summary>
        public string TransactionTypeString
        {
            get { return TransactionType.ToString(); }
        }

        public InstrumentTypes InstrumentType
        {
            get
            {
                return (InstrumentTypes)instrumentType;
            }

            set
            {
                instrumentType = (int)value;
            }
        }

        /// <summary>
        /// Follows the same rule as TransactionTypeString, so an unmatched instrument value shows
        /// as digits.
        /// </summary>
        public string InstrumentTypeString
        {
            get { return InstrumentType.ToString(); }
        }

        public string TransactionInstrumentSymbol
        {
            get
            {
                return transactionInstrumentSymbol;
            }

            set
            {
                transactionInstrumentSymbol = value;
            }
        }

        public string TransactionInstrument
        {
            get
            {
                return transactionInstrument;
            }

            set
            {
                transactionInstrument = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public double Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }

        public double Price
        {
            get
            {
                return price;
            }

            set
            {
                price = value;
            }
        }

        public double Debit
        {
            get
            {
                return debit;
            }

            set
            {
                debit = value;
            }
        }


        public double Credit
        {
            get
            {
                return credit;
            }

            set
            {
                credit = value;
            }
        }
        #endregion

        /// <summary>
        /// Orders only by TransactionDate, so List.Sort puts the earliest transaction first. Two
        /// transactions on the same date compare as 0, and List.Sort does not keep their original
        /// order. The cast throws InvalidCastException if obj is not a PortfolioTransaction, and a
        /// null obj throws NullReferenceException when its date is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            return (TransactionDate.CompareTo(((PortfolioTransaction)obj).TransactionDate));

        }
    }

}
