/*
 * Wraps a Dictionary whose keys and values share one type. Each public member holds one Mutex
 * around its work, so calls from different threads run one at a time. Keys and Values return
 * arrays copied under the lock, so callers can go through them while other threads change the map.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Alvero.ALMELIO.API.Data
{
    public class XDictionary<T>
    {
        private Dictionary<T, T> dict = new Dictionary<T, T>();
        /// <summary>
        /// A Mutex belongs to the thread that waits on it and must be released by that same thread;
        /// that thread may wait on it again without blocking.
        /// </summary>
        private Mutex mutex = new Mutex();

        public void Add(T key, T item)
        {
            this.mutex.WaitOne();
            // Dictionary.Add throws on a duplicate key; the mutex is still released.
            try { this.dict.Add(key, item); }
            finally { this.mutex.ReleaseMutex(); }
        }

        public bool ContainsKey(T key)
        {
            this.mutex.WaitOne();
            bool contains = this.dict.ContainsKey(key);
            this.mutex.ReleaseMutex();
            return contains;
        }

        public void Clear()
        {
            this.mutex.WaitOne();
            this.dict.Clear();
            this.mutex.ReleaseMutex();            
        }

        public int Count
        {
            get
            {
                this.mutex.WaitOne();
                int count = this.dict.Count;
                this.mutex.ReleaseMutex();
                return count;
            }
        }

        public void Remove(T key)
        {
            this.mutex.WaitOne();
            this.dict.Remove(key);
            this.mutex.ReleaseMutex();
        }

        /// <summary>
        /// Values come in the dictionary's enumeration order, which lines up with Keys only if the
        /// map is not changed between the two calls.
        /// </summary>
        public T[] Values()
        {
            this.mutex.WaitOne();
            T[] res = null;
            // An empty map gives a zero-length array, never null.
            if (!this.isEmpty())
            {
                res = new T[this.dict.Count];
                this.dict.Values.CopyTo(res, 0);
            }
            else
            {
                res = new T[0];
            }
            this.mutex.ReleaseMutex();
            return res;            
        }

        public T[] Keys()
        {            
            this.mutex.WaitOne();
            T[] res = null;
            if (!this.isEmpty())
            {
                res = new T[this.dict.Count];
                this.dict.Keys.CopyTo(res, 0);
            }
            else
            {
                res = new T[0];
            }
            this.mutex.ReleaseMutex();
            return res; 
        }

        /// <summary>
        /// An empty map yields default(T) for any key; a non-empty map throws for a missing key and
        /// releases the mutex.
        /// </summary>
        public T this[T key]
        {
            get
            {                
                this.mutex.WaitOne();
                T item = default(T);
                try
                {
                if (!this.isEmpty())
                {                   
                    item = this.dict[key];                    
                }
                }
                finally { this.mutex.ReleaseMutex(); }
                return item;
            }
        }

        /// <summary>
        /// Called only while the mutex is held.
        /// </summary>
        private bool isEmpty()
        {
            return (this.dict.Count == 0);
        }
    }
}
