/*
 * Carries a login result: a status byte, the server time as raw ticks, a redirect flag and a
 * redirect address. The properties convert the stored byte and ticks to the LoginStatus enum and
 * to DateTime, and Write and Read handle the four fields in the same order.
 */
using System;
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class LoginReply : IMessage
    {
        #region IMessage Members

        byte loginStatus;
        public Alvero.ALMELIO.API.Data.LoginStatus LoginStatus
        {
            // The byte is cast back without a range check, so an unknown status arrives as an
            // undefined enum value.
            get { return (Alvero.ALMELIO.API.Data.LoginStatus)loginStatus; }
            set { loginStatus = (byte)value; }
        }

        private Int64 serverTime;
        public DateTime ServerTime
        {
            // Only ticks are kept, so the DateTimeKind is lost; a UTC time comes back as
            // Unspecified.
            get { return new DateTime(serverTime); }
            set { serverTime = value.Ticks; }
        }

        bool redirect;

        public bool Redirect
        {
            get { return redirect; }
            set { redirect = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so Write sends an empty string when no redirect address
        /// has been set.
        /// </summary>
        string redirectIPAddress = "";

        public string RedirectIPAddress
        {

            get { return redirectIPAddress; }
            set { redirectIPAddress = value; }
        }
        public void Write(SerializationWriter sw)
        {
            
            sw.Write(loginStatus);
            sw.Write(serverTime);
            sw.Write(redirect);
            sw.WriteStringDirect(redirectIPAddress);
        }

        public void Read(SerializationReader sr)
        {
            loginStatus = sr.ReadByte();
            serverTime = sr.ReadInt64();
            redirect = sr.ReadBoolean();
            redirectIPAddress = sr.ReadStringDirect();
        }

        #endregion

        #region Ovverride object

        public override string ToString()
        {
            return this.LoginStatus.ToString() + " - ServerTime:" + ServerTime.ToLongTimeString();
        }
        #endregion
    }
}
