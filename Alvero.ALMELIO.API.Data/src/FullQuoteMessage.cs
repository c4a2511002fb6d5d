/*
 * Wraps one FullQuote as a message: Write and ToString pass straight to the held quote, while Read
 * replaces it with a new FullQuote filled from the reader.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class FullQuoteMessage : IMessage
    {
        private FullQuote quote;

        public FullQuoteMessage(FullQuote quote)
        {
            this.quote = quote;
        }

        public FullQuoteMessage()
        {
        }

        public FullQuote Quote
        {
            get { return quote; }
            set { quote = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            quote.Write(sw);
        }

        public void Read(SerializationReader sr)
        {
            // A new quote is made here so that an instance built with the parameterless
            // constructor, as a factory does, can be read into.
            quote = new FullQuote();
            quote.Read(sr);
        }

        #endregion

        public override string ToString()
        {
            return quote.ToString();
        }
    }
}
