/*
 * Holds the program's edition in one static setting that any code may read or replace; it is
 * Telnedor until set.
 */
namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Program-wide settings set at start-up.
    /// </summary>
    public static class ApplicationSettings
    {
        private static AppFlavour applicationFlavour = AppFlavour.Telnedor;
        public static AppFlavour ApplicationFlavour
        {
            get { return applicationFlavour; }
            set { applicationFlavour = value; }
        }
    }
}
