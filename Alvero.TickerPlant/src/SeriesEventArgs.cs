using System;

namespace Alvero.TickerPlant.File
{
    public delegate void SeriesEventHandler(SeriesEventArgs args);

    /// <summary>
    /// Names the series a DataFile is working on.
    /// </summary>
    public class SeriesEventArgs : EventArgs
    {
        private FileSeries series;

        public SeriesEventArgs(FileSeries series)
        {
            this.series = series;
        }

        public FileSeries Series { get { return series; } }
    }
}
