/*
 * Wraps one SENS item as a message. Write and Read pass through to SENS's own serialization, and
 * Read replaces the held item with a new one. The three-string constructor passes its arguments
 * straight to the SENS constructor.
 */
using System;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    /// <summary>
    /// Used to send SENS messages to the client.
    /// </summary>
    public class SENSMessage : IMessage
    {
        #region members

        SENS sens;

        #endregion

        #region Ctor

        public SENS Sens
        {
            get { return sens; }
            set { sens = value; }
        }
        public SENSMessage(string symbol, string annnr, string msg)
        {
            sens = new Alvero.Trader.Data.SENS(symbol, annnr, msg);
        }

        public SENSMessage()
        {
        }

        #endregion

        #region Override Object

        /// <summary>
        /// Needs Sens to be set, since it reads Symbol and Message from it directly.
        /// </summary>
        public override string ToString()
        {
            return "SENS Message for Symbol:" + sens.Symbol + " Message:" + sens.Message;
        }

        #endregion

        #region IMessage Members

        /// <summary>
        /// Sens must be set before Write.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sens.Write(sw);
        }

        public void Read(SerializationReader sr)
        {
            sens = new SENS();
            sens.Read(sr);
        }

        #endregion
    }
}
