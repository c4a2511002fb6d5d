/*
 * Holds one account's text fields: account, description, type, master account and member, each
 * settable after an empty construction.
 */
using System;

namespace Alvero.Trader.Managers
{
    public class AccountData
    {
        public AccountData()
        {
  
        }

        public string Account { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string MasterAccount { get; set; }
        public string Member { get; set; }
    }
}
