using System;

namespace Alvero.Trader.Framework.LoginForm
{
    /// <summary>
    /// What the login dialog returns: the name and password typed, and whether OK was pressed.
    /// </summary>
    public class LoginEventArgs : EventArgs
    {
        private string username;
        private string password;
        private bool ok;

        public LoginEventArgs(string username, string password, bool ok)
        {
            this.username = username;
            this.password = password;
            this.ok = ok;
        }

        public string Username
        {
            get { return username; }
        }

        public string Password
        {
            get { return password; }
        }

        public bool Ok
        {
            get { return ok; }
        }
    }
}
