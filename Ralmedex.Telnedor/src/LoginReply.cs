/*
 * Serializable record carrying a logged-in user's names, system type and dealer flag.
 */
namespace Ralmedex.Telnedor
{
    [System.Serializable()]
    public class LoginReply
    {
        public string FirstName;
        public string LastName;
        public string UserName;
        public SystemType SystemType;
        public bool IsDealer;

    }
}
