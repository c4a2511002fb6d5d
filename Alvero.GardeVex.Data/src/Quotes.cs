/*
 * Holds quotes in a bindable list with one entry per symbol when filled only through Update, which
 * merges a newer quote into the matching entry or appends it.
 */
using System.Security;
using ProtoBuf;
using Alvero.Trader.Data;

namespace Alvero.GardeVex.Data {
    public class Quotes : System.ComponentModel.BindingList<Quote> {
        public Quotes() {
        }

        public bool ContainsKey(string key) {
            foreach (Quote q in this) {
                if (q.Symbol == key)
                    return true;
            }
            return false;
        }

        public Quote Find(string key) {
            foreach (Quote q in this) {
                if (q.Symbol == key)
                    return q;
            }
            return null;
        }

        public void Update(Quote quote) {
            // Find stops at the first exact symbol match, found by linear scan.
            Quote tmpQ = Find(quote.Symbol);
            if (tmpQ != null)
                tmpQ.Update(quote);
            else
                Add(quote);
        }
    }



}
