/*
 * A List guarded by one Mutex per instance, with each public member holding it around the list
 * call it wraps; ToArray returns a copy taken under the lock. On an empty list the indexer yields
 * default(T) and RemoveAt does nothing, while on a non-empty list a bad index throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Alvero.ALMELIO.API.Data
{
    public class XList<T>
    {
        private List<T> list = new List<T>();
        private Mutex mutex = new Mutex();

        public void AddToFront(T item)
        {
            this.mutex.WaitOne();
            // Inserting at index 0 shifts every element, so the cost grows with the list's length.
            this.list.Insert(0, item);
            this.mutex.ReleaseMutex();
        }

        public void Add(T item)
        {
            this.mutex.WaitOne();
            this.list.Add(item);
            this.mutex.ReleaseMutex();            
        }

        public void Clear()
        {
            this.mutex.WaitOne();
            this.list.Clear();
            this.mutex.ReleaseMutex();
        }

        public bool Contains(T item)
        {
            this.mutex.WaitOne();
            bool contains = this.list.Contains(item);
            this.mutex.ReleaseMutex();
            return contains;
        }    

        public void RemoveAt(int index)
        {
            this.mutex.WaitOne();
            // Example: on an empty list RemoveAt(5) returns with no effect; on a list of 2 it
            // throws ArgumentOutOfRangeException.
            if (this.list.Count > 0)  
            {
                this.list.RemoveAt(index);
            }
            this.mutex.ReleaseMutex();            
        }

        public T this[int index]
        {
            get 
            { 
                this.mutex.WaitOne();
                T item = default(T);
                if (!this.isEmpty())
                {                   
                    item = this.list[index];
                    
                }
                this.mutex.ReleaseMutex();
                return item; 
            }
        } 

        public T[] ToArray()
        {            
            this.mutex.WaitOne();
            T[] res;
            if (!this.isEmpty())
            {
                res = this.list.ToArray();
            }
            else
            {
                res = new T[0];
            }
            this.mutex.ReleaseMutex();
            return res;           
        }        

        private bool isEmpty()
        {
            return (this.list.Count == 0);
        }


        /// <summary>
        /// The count can change once the lock is released, so checking Count and then using the
        /// indexer is not one atomic step.
        /// </summary>
        public int Count
        {
            get 
            {
                this.mutex.WaitOne();
                int count = this.list.Count;
                this.mutex.ReleaseMutex();
                return count; 
            }
        }
    }
}
