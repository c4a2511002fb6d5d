using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for AddDealsAccount.
	/// </summary>
    [Serializable]
    public class AddDealsAccount
	{
        /// <summary>
        /// Account code the deals are added under.
        /// </summary>
        public string SyvirixCode;
        public AddDealsAccount(){
        }
    }
}
