using System;
using Alvero.Trader.Data;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Shares one progress value across the program: every assignment to Progress, even of an
    /// unchanged value, raises ProgressUpdate with a null sender.
    /// </summary>
    public static class ProgressUpdateManager
    {
        private static int progress = 0;
        public static int Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                // No range check, so any int, including negative values or values over 100, is
                // passed on.
                FireBaseProgressUpdate(null, value);
            }
        }

        public static event EventHandler<ProgressEventArgs> ProgressUpdate;

        private static void FireBaseProgressUpdate(object sender, int progress)
        {
            if (ProgressUpdate != null)
            {
                ProgressUpdate(sender, new ProgressEventArgs(progress));
            }
        }
    }
}
