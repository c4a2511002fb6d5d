using System.IO;

namespace Alvero.TickerPlant.File
{
    /// <summary>
    /// A store of time series in one folder, one file per series named "symbol.name"
    /// (e.g. AGL.Daily).
    /// </summary>
    public class DataFile
    {
        private string name;
        private string folder;
        private FileSeriesList series;

        public event SeriesEventHandler SeriesDefragmentStarted;
        public event SeriesEventHandler SeriesDefragmentFinished;

        public DataFile(string name, string folder)
        {
            this.name = name;
            this.folder = folder;
            series = new FileSeriesList(this);
            foreach (string file in Directory.GetFiles(folder, "*." + name))
            {
                series.Open(Path.GetFileNameWithoutExtension(file));
            }
        }

        public FileSeriesList Series { get { return series; } }

        internal string PathOf(string symbol)
        {
            return Path.Combine(folder, symbol + "." + name);
        }

        /// <summary>
        /// Writes what each series holds unflushed and lets go of the loaded elements.
        /// </summary>
        public void Close()
        {
            foreach (FileSeries s in series)
            {
                s.Flush();
                s.Unload();
            }
        }

        /// <summary>
        /// Rewrites every series file without its replaced records.
        /// </summary>
        public void Defragment()
        {
            foreach (FileSeries s in series)
            {
                if (SeriesDefragmentStarted != null) SeriesDefragmentStarted(new SeriesEventArgs(s));
                s.Rewrite();
                if (SeriesDefragmentFinished != null) SeriesDefragmentFinished(new SeriesEventArgs(s));
            }
        }
    }
}
