namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// The server's end of start-up (message 61): everything after login has been sent.
    /// </summary>
    public class FinishedLogin
    {
        public FinishedLogin() { }
    }
}
