/*
 * Keeps the password history of all users in one ReaderWriterList of PasswordHistory entries,
 * matching users by case-sensitive name. Add appends an entry, then calls SizeList to drop that
 * user's lowest PasswordIDs beyond a limit. The lookups scan the whole list for a reused password,
 * the latest entry or password, or the newest PasswordDate.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;
using Bamboo.Prevalence.Collections;


namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class PasswordHistories:ReaderWriterList
	{

		public PasswordHistories() : base()
		{
		}

		public PasswordHistory Add(PasswordHistory value, int size)
		{            

			base.Add(value);

			// A size of zero or less keeps every entry.
			if (size>0)
                this.SizeList(size, value.UserName);

            return value;

		}

        public bool Contains(string UserName, string Password)
        {
            int i;

            for (i = 0; i <= this.Count - 1; i++)
            {
                PasswordHistory PassH = (PasswordHistory)this[i];
                // The single & evaluates both comparisons every time; the result is the same as
                // with &&.
                if (Operators.CompareString(PassH.UserName, UserName, false) == 0 &
                    Operators.CompareString(PassH.Password, Password, false) == 0)
                    return true;
            }

            return false;
        }
        
        
		public void Remove(string UserName)
		{
			int i;

			// Walks backward so that removing an entry does not shift the next unchecked one into
			// the current index; every entry for the user is removed.
			for (i = this.Count - 1; i >= 0; i--)
			{
                PasswordHistory PassH = (PasswordHistory)this[i];
                if (Operators.CompareString(PassH.UserName, UserName, false) == 0)
                    this.Remove(PassH);
            }

        }
        

        /// <summary>
        /// Names the compiled indexer GetLastPasswordHistory instead of Item, for callers in other
        /// .NET languages.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("GetLastPasswordHistory")]
        public PasswordHistory this[string username]
        {
            get
            {
                int i;
                int PassId = 0;
                PasswordHistory PassHist = null;

                for (i = 0; i <= this.Count - 1; i++)
                {
                    PasswordHistory PassH = (PasswordHistory)this[i];
                    // Each entry is compared against 0, so the result is the user's last entry in
                    // list order with a PasswordID above zero, or null if there is none.
                    if (Operators.CompareString(PassH.UserName, username, false) == 0 && 
                        PassH.PasswordID > PassId)
                        PassHist = PassH;
                }

                return PassHist;
            }
        }

        public string get_GetLastPassword(string username)
        {
            int i;
            int PassId = 0;
            string Password = "";

            for (i = 0; i <= this.Count - 1; i++)
            {
                PasswordHistory PassH = (PasswordHistory)this[i];
                // Same selection as the string indexer, but returns its Password, or an empty
                // string when no entry qualifies.
                if (Operators.CompareString(PassH.UserName, username, false) == 0 &&
                    PassH.PasswordID > PassId)
                    Password = PassH.Password;
            }

            return Password;
        }
        
                
        public void SizeList(int pSize, string pUserName)
        {
            // SortedList keys by PasswordID in ascending order, so index 0 holds the lowest ID;
            // two equal IDs for one user make Add throw ArgumentException.
            System.Collections.SortedList oSort = new System.Collections.SortedList();
            
            int X;
            for (X = 0; X <= this.Count - 1; X++)
            {
                PasswordHistory PassH = (PasswordHistory)this[X];
                if (Operators.CompareString(PassH.UserName, pUserName, false) == 0)
                    oSort.Add(PassH.PasswordID, PassH);
            }

            // Example: IDs 3, 7, 5 with pSize 2 sort to 3, 5, 7; ID 3 is removed, leaving 5 and 7.
            while (oSort.Count > pSize)
            {
                PasswordHistory PassHist = (PasswordHistory)oSort.GetByIndex(0);
                this.Remove(PassHist);
                oSort.Remove(PassHist.PasswordID);
            }
        }

        public DateTime GetLastPasswordDate(string pUserName)
        {
            int i;
            // Starts from a fixed floor date, which is returned when the user has no later
            // PasswordDate.
            DateTime LastPassDate = new System.DateTime(1980,1,1);

            for (i = 0; i <= this.Count - 1; i++)
            {
                PasswordHistory PassH = (PasswordHistory)this[i];
                if (Operators.CompareString(PassH.UserName, pUserName, false) == 0 &&
                    System.DateTime.Compare(PassH.PasswordDate, LastPassDate) > 0)
                    LastPassDate = PassH.PasswordDate;
            }

            return LastPassDate;
        }
    
    }
}
