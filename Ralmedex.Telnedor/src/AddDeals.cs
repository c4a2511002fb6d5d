/*
 * Serializable holder of a deal price, a short quantity and a list of int sequence numbers that
 * the constructor starts empty.
 */
using System;
using System.Collections.Generic;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for AddDeals.
	/// </summary>
	[Serializable] public class AddDeals
	{
        public double Price;
        public short Qty;
        public List<int> SeqNrs;
        public AddDeals(){
            SeqNrs = new List<int>();
        }
    }
}
