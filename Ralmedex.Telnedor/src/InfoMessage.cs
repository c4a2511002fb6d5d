/*
 * Carries a numbered text message, a user name and an InfoError flag.
 */
namespace Ralmedex.Telnedor
{
    public class InfoMessage
    {
        public int Number;
        public bool InfoError;
        public string Message;
        public string User;
    }
}
