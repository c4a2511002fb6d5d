/*
 * Serializable record pairing a user name with a password, its numeric ID, an error text and a
 * date; it holds no logic.
 */
using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for PasswordHistory.
    /// </summary>
    [Serializable]
    public class PasswordHistory
    {
        public string UserName;
        public string Password;
        public int PasswordID;
        public string PasswordError;
        public DateTime PasswordDate;

        public PasswordHistory()
        { }
    }
}
