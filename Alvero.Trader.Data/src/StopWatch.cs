using System.Diagnostics;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// One timer shared by every caller: Start begins a measurement and Finish gives the seconds
    /// since the last Start.
    /// </summary>
    public static class StopWatch
    {
        private static readonly Stopwatch watch = new Stopwatch();

        public static void Start()
        {
            watch.Reset();
            watch.Start();
        }

        public static float Finish()
        {
            watch.Stop();
            return (float)watch.Elapsed.TotalSeconds;
        }
    }
}
