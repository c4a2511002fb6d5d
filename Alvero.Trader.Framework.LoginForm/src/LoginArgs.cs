/*
 * Each property reads and writes its own backing field, and all three stay null until a caller
 * sets them.
 */
namespace Alvero.Trader.Framework.LoginForm
{
    /// <summary>
    /// The credentials a provider sends in its login message.
    /// </summary>
    public class LoginArgs
    {
        private string userName;
        private string password;
        /// <summary>
        /// Travels with the credentials; nothing here sets or checks it.
        /// </summary>
        private string version;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
    }
}
