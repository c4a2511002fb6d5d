/*
 * Stores a contract position's member, principle, quantities and PositionDate as public fields,
 * with no properties, sorting or validation.
 */
using System;

namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class PositionNew : ContractBase
    {

        public string Member;
        public string Principle;
        public int OpenPos;
        public int Bought;
        public int Sold;
        public int ClosePos;
        public DateTime PositionDate;
        public PositionNew()
        {
        }
    }
}
