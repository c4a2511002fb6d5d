/*
 * Wraps one uncrossing price and delegates both directions of serialization to it. Read builds a
 * new instance before filling it. Write and ToString need one already set, through the
 * constructor, the property or a prior Read.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class UncrossingPriceMessage : IMessage
    {
        private UncrossingPrice uncrossing;

        public UncrossingPriceMessage(UncrossingPrice uncrossing)
        {
            this.uncrossing = uncrossing;
        }

        public UncrossingPriceMessage()
        {
        }

        public UncrossingPrice Uncrossing
        {
            get { return uncrossing; }
            set { uncrossing = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {            
            uncrossing.Write(sw);            
        }

        public void Read(SerializationReader sr)
        {                         
            uncrossing = new UncrossingPrice();
            uncrossing.Read(sr);
        }

        #endregion

        public override string ToString()
        {
            return Uncrossing.ToString();
        }
    }
}
