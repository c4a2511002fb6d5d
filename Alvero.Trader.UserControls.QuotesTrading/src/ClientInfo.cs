namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// A client account row of the account look-ups: shows Name, stores Account.
    /// </summary>
    public class ClientInfo
    {
        private string account;
        private string name;

        public ClientInfo(string account, string name)
        {
            this.account = account;
            this.name = name;
        }

        public string Account
        {
            get { return account; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
