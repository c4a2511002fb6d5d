using System;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The progress of a long update, in percent.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int progress;

        public ProgressEventArgs(int progress)
        {
            this.progress = progress;
        }

        public int Progress
        {
            get { return progress; }
        }
    }
}
