/*
 * Plain credential holders used by ProviderManager. SaveSingleLogin stores a SingleLogin;
 * GetAllSingleLoginProviders builds SingleLoginTelnedor entries that ConnectAllProviders(slList)
 * then matches to providers by id.
 */
namespace Alvero.Trader.Managers
{
    public class SingleLogin
    {
        private string username;
        private string password;
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public SingleLogin(string un, string pwd)
        {
            username = un;
            password = pwd;
        }
    }
    /// <summary>
    /// ProviderID is an int, while provider Ids are bytes; ProviderManager compares them directly.
    /// UseProvider decides whether the matching provider is connected.
    /// </summary>
    public class SingleLoginTelnedor
    {
        private string username;
        private string password;
        private int providerID;
        private bool useProvider;
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        public int ProviderID
        {
            get { return providerID; }
            set { providerID = value; }
        }
        public bool UseProvider
        {
            get { return useProvider; }
            set { useProvider = value; }
        }

        /// <summary>
        /// Sets the four fields directly; nothing is checked, so null names or passwords are kept
        /// as given.
        /// </summary>
        public SingleLoginTelnedor(string un, string pwd, int pId, bool UseThisProvider)
        {
            username = un;
            password = pwd;
            providerID = pId;
            useProvider = UseThisProvider;
        }
    }
}
