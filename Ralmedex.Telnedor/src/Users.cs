/*
 * Serializable list of User objects on a reader-writer list base, searchable by user name or by an
 * account's SYVIRIX code. Every lookup is a linear scan in list order.
 */
namespace Ralmedex.Telnedor
{
    [System.Serializable()]
    public class Users : Bamboo.Prevalence.Collections.ReaderWriterList
    {

        public Users()
        {

        }

        /// <summary>
        /// Returns the argument itself, so a caller can add and use the user in one expression.
        /// </summary>
        public User Add(User value)
        {
            base.Add(value);
            return value;
        }

        /// <summary>
        /// Compares upper-cased names, so "abc" matches "ABC"; an empty list returns false.
        /// </summary>
        public bool Contains(string key)
        {

            for (var i = 0; i <= this.Count - 1; ++i)
            {
                if (((User)this[i]).UserName.ToUpper() == key.ToUpper())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Removes only the first user whose name matches ignoring case; no match leaves the list
        /// unchanged.
        /// </summary>
        public void Remove(string key)
        {

            for (var i = 0; i <= this.Count - 1; ++i)
            {

                var item = (User)this[i];


                if (item.UserName.ToUpper() == key.ToUpper())
                {
                    this.Remove(item);
                    return;
                }

            }

        }

        /// <summary>
        /// Matching here is case-sensitive, so a name Contains finds may still return null.
        /// </summary>
        public User this[string key]
        {
            get
            {

                for (var i = 0; i <= this.Count - 1; ++i)
                {
                    var item = (User)this[i];
                    if (item.UserName == key)
                    {
                        return item;
                    }
                }

                return null;

            }
            // Replaces only the first exact match in place; with no match nothing is added.
            set
            {

                for (var i = 0; i <= this.Count - 1; ++i)
                {

                    if (((User)this[i]).UserName == key)
                    {
                        this[i] = value;
                        break;
                    }

                }

            }
        }

        /// <summary>
        /// Scans users, then each user's accounts, returning the first account with an equal code,
        /// or null.
        /// </summary>
        public Account GetAccountForSYVIRIX(string safexcode)
        {

            User user;
            for (var i = 0; i <= this.Count - 1; ++i)
            {

                user = (User)this[i];

                for (var j = 0; j <= user.Accounts.Count - 1; ++j)
                {

                    var account = (Account)user.Accounts[j];
                    if (account.SYVIRIXCode == safexcode)
                        return account;

                }

            }

            return null;

        }


        /// <summary>
        /// Returns the owner of the first account holding the code, in the same order as
        /// GetAccountForSYVIRIX.
        /// </summary>
        public User GetUserForSYVIRIX(string safexcode)
        {

            User user;
            for (var i = 0; i <= this.Count - 1; ++i)
            {

                user = (User)this[i];

                for (var j = 0; j <= user.Accounts.Count - 1; ++j)
                    if (((Account)user.Accounts[j]).SYVIRIXCode == safexcode)
                        return user;

            }

            return null;

        }


    }
}
