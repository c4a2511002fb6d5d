// Stands in for Bamboo.Prevalence.Collections.ReaderWriterList, the thread-safe list the Ralmedex model collections derive from.
using System;
using System.Collections;

[assembly: CLSCompliant(true)]

namespace Bamboo.Prevalence.Collections
{
    /// <summary>
    /// A list whose every access takes a lock; enumeration walks a snapshot.
    /// </summary>
    [Serializable]
    public class ReaderWriterList : List
    {
        private readonly ArrayList items = new ArrayList();

        public int Count
        {
            get { lock (items) { return items.Count; } }
        }

        public object this[int index]
        {
            get { lock (items) { return items[index]; } }
            set { lock (items) { items[index] = value; } }
        }

        public int Add(object value)
        {
            lock (items) { return items.Add(value); }
        }

        public void Remove(object value)
        {
            lock (items) { items.Remove(value); }
        }

        public void Clear()
        {
            lock (items) { items.Clear(); }
        }

        public IEnumerator GetEnumerator()
        {
            lock (items) { return items.ToArray().GetEnumerator(); }
        }
    }
}
