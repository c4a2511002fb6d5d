/*
 * Carries an error as a code string and a message string.
 */
namespace Ralmedex.Telnedor
{
    public class ErrorMessage
    {
        public string Code;
        public string Message;
    }
}
