/*
 * A first-in, first-out Queue guarded by one Mutex, with each member holding it around a single
 * queue call.
 */
using System.Collections.Generic;
using System.Threading;

namespace Alvero.ALMELIO.API.Data
{
    public class XQueue<T>
    {
        private Queue<T> queue = new Queue<T>();
        private Mutex mutex = new Mutex();

        public void Enqueue(T item)
        {
            this.mutex.WaitOne();
            this.queue.Enqueue(item);
            this.mutex.ReleaseMutex();
        }

        public T Dequeue()
        {
            this.mutex.WaitOne();
            // Queue.Dequeue throws InvalidOperationException when the queue is empty, and a Count
            // check made earlier can be stale by the time this runs.
            T item = this.queue.Dequeue();
            this.mutex.ReleaseMutex();
            return item;
        }

        public void Clear()
        {
            this.mutex.WaitOne();
            this.queue.Clear();
            this.mutex.ReleaseMutex();
        }

        public int Count
        {
            get 
            {
                this.mutex.WaitOne();
                int count = this.queue.Count;
                this.mutex.ReleaseMutex();
                return count; 
            }
        }  
    }
}
