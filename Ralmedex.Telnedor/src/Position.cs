/*
 * Defines Position, which holds member, principle and open, bought, sold and closing quantities on
 * top of ContractBase. It also defines Positions, an inherited list keyed by the pair of Principle
 * and Contract. Clone builds a new Position field by field. The list methods scan linearly and act
 * on the first match, while GetPositions collects every match for one principle. Add does not
 * check for an existing key, so a duplicate pair can be stored, and only the first is reachable
 * through Contains, Remove and the indexer.
 */
using System;
using Bamboo.Prevalence.Collections;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for Positions.
    /// </summary>
    [Serializable()]
    public class Position : ContractBase, IComparable
    {

        private string _Member;
        private string _Principle;
        private int _OpenPos;
        private int _Bought;
        private int _Sold;
        private int _ClosePos;

        public Position()
        {
        }

        /// <summary>
        /// Copies inherited values only when they are set: strings that are not null or empty, a
        /// SettlementDate other than DateTime.MinValue, a nonzero Strike and ContractType, and
        /// non-null Underlying values. Anything skipped stays at the clone's own defaults. The
        /// Position fields are copied unconditionally.
        /// </summary>
        public Position Clone()
        {
            Position clone = new Position();

            // CompareString treats null as an empty string, so this test also skips an empty
            // Group; the same holds for each string check below.
            if (Operators.CompareString(Group, null, false) != 0)
            {
                clone.Group = Group;
            }
            if (DateTime.Compare(SettlementDate, DateTime.MinValue) != 0)
            {
                clone.SettlementDate = SettlementDate;
            }
            if (Strike != 0)
            {
                clone.Strike = Strike;
            }
            if (Operators.CompareString(PutCall, null, false) != 0)
            {
                clone.PutCall = PutCall;
            }
            if ((int)ContractType != 0)
            {
                clone.ContractType = ContractType;
            }
            if (Operators.CompareString(SYVIRIXName, null, false) != 0)
            {
                clone.SYVIRIXName = SYVIRIXName;
            }
            if (Operators.CompareString(Contract, null, false) != 0)
            {
                clone.Contract = Contract;
            }
            if (Operators.CompareString(UnderlyingName, null, false) != 0)
            {
                clone.UnderlyingName = UnderlyingName;
            }
            if (Operators.CompareString(SecondUnderlyingName, null, false) != 0)
            {
                clone.SecondUnderlyingName = SecondUnderlyingName;
            }
            if (Underlying != null)
            {
                // Underlying and SecondUnderlying are assigned directly rather than cloned.
                clone.Underlying = Underlying;
            }
            if (SecondUnderlying != null)
            {
                clone.SecondUnderlying = SecondUnderlying;
            }
            clone.Member = this._Member;
            clone.Principle = this._Principle;
            clone.OpenPos = this._OpenPos;
            clone.Bought = this._Bought;
            clone.Sold = this._Sold;
            clone.ClosePos = this._ClosePos;

            return clone;
        }

        public string Member
        {
            get { return _Member; }
            set { _Member = value; }
        }
        public string Principle
        {
            get { return _Principle; }
            set { _Principle = value; }
        }
        public int OpenPos
        {
            get { return _OpenPos; }
            set { _OpenPos = value; }
        }
        public int Bought
        {
            get { return _Bought; }
            set { _Bought = value; }
        }
        public int Sold
        {
            get { return _Sold; }
            set { _Sold = value; }
        }
        public int ClosePos
        {
            get { return _ClosePos; }
            set { _ClosePos = value; }
        }
        public int CompareTo(object obj)
        {
            int result = default;
            return result;
        }

        public bool IsComplete
        {
            get
            {
                return true;
            }
        }
    }
}

namespace Ralmedex.Telnedor
{
    [Serializable]
    public class Positions : ReaderWriterList
    {
        public Positions()
        {

        }
        public Position Add(Position value)
        {
            base.Add(value);
            return value;
        }
        /// <summary>
        /// Both comparisons run, since &amp; does not short-circuit. Each is a binary,
        /// case-sensitive CompareString, so a null argument matches a null or empty property.
        /// </summary>
        public bool Contains(string Principle, string Contract)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                Position item = (Position)base[i];
                if (Operators.CompareString(item.Principle, Principle, false) == 0 & Operators.CompareString(item.Contract, Contract, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike the other lookups, this does not stop at the first match. It returns a new
        /// ArrayList of every Position with that principle, in list order, and an empty list rather
        /// than null when none match. The entries are the stored objects themselves, so changes
        /// made to them show in this collection.
        /// </summary>
        public ArrayList GetPositions(string principle)
        {
            ArrayList returnedlist = new ArrayList();
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                Position item = (Position)base[i];
                if (Operators.CompareString(item.Principle, principle, false) == 0)
                {
                    returnedlist.Add(item);
                }
            }
            return returnedlist;
        }
        /// <summary>
        /// Removes only the first matching pair and returns at once, which also avoids reading past
        /// the list after it shrinks.
        /// </summary>
        public void Remove(string Principle, string Contract)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                Position item = (Position)base[i];
                if (Operators.CompareString(item.Principle, Principle, false) == 0 & Operators.CompareString(item.Contract, Contract, false) == 0)
                {
                    base.Remove(item);
                    return;
                }
            }
        }
        public Position this[string Principle, string Contract]
        {
            get
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    Position item = (Position)base[i];
                    if (Operators.CompareString(item.Principle, Principle, false) == 0 & Operators.CompareString(item.Contract, Contract, false) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
            // Replaces the first matching entry in place; an unknown pair adds nothing, and the
            // getter returns null for it.
            set
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    Position item = (Position)base[i];
                    if (Operators.CompareString(item.Principle, Principle, false) == 0 & Operators.CompareString(item.Contract, Contract, false) == 0)
                    {
                        base[i] = value;
                        return;
                    }
                }
            }
        }
    }
}
