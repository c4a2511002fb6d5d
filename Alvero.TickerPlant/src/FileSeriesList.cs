using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Alvero.TickerPlant.File
{
    /// <summary>
    /// The series of a DataFile by symbol; adding, removing and renaming act on the files too.
    /// </summary>
    public class FileSeriesList : IEnumerable<FileSeries>
    {
        private DataFile file;
        private Dictionary<string, FileSeries> series = new Dictionary<string, FileSeries>();

        internal FileSeriesList(DataFile file)
        {
            this.file = file;
        }

        public FileSeries this[string name] { get { return series[name]; } }

        public bool Contains(string name)
        {
            return series.ContainsKey(name);
        }

        internal FileSeries Open(string name)
        {
            FileSeries s = new FileSeries(file, name);
            series.Add(name, s);
            return s;
        }

        public FileSeries Add(string name)
        {
            FileSeries s = Open(name);
            System.IO.File.Create(file.PathOf(name)).Close();
            return s;
        }

        /// <summary>
        /// Deletes the series and its file; an unknown name is ignored.
        /// </summary>
        public void Remove(string name)
        {
            if (series.Remove(name))
            {
                System.IO.File.Delete(file.PathOf(name));
            }
        }

        /// <summary>
        /// Moves the series and its file to the new name; an unknown old name leaves an empty
        /// series under the new name.
        /// </summary>
        public void Rename(string oldName, string newName)
        {
            if (!series.ContainsKey(oldName))
            {
                Add(newName);
                return;
            }
            FileSeries s = series[oldName];
            System.IO.File.Move(file.PathOf(oldName), file.PathOf(newName));
            series.Remove(oldName);
            s.Name = newName;
            series.Add(newName, s);
        }

        public IEnumerator<FileSeries> GetEnumerator()
        {
            return series.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
