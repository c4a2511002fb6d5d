/*
 * Serializable login reply with the same fields as LoginReply plus a broker string.
 */
namespace Ralmedex.Telnedor
{
    [System.Serializable()]
    public class LoginReplyNew
    {
        public string FirstName;
        public string LastName;
        public string UserName;
        public SystemType SystemType;
        public bool IsDealer;
        public string Broker;
    }
}
