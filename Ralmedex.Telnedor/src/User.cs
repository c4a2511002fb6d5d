using System;
using System.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// A login user with the trading accounts (Account) it may deal on.
    /// </summary>
    [Serializable]
    public class User
    {
        public string UserName;
        public string FirstName;
        public string LastName;
        public DateTime PasswordExpiryDate;
        public ArrayList Accounts = new ArrayList();
    }
}
