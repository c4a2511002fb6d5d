// Stands in for Retlang's pool fiber (Retlang.Fibers): runs queued actions on the thread pool,
// one at a time, in order.
namespace Retlang.Fibers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    internal class PoolFiber
    {
        private readonly object sync = new object();
        private List<Action> queue = new List<Action>();
        private bool running, stopped;

        internal void Enqueue(Action action)
        {
            lock (sync)
            {
                if (stopped)
                {
                    return;
                }
                queue.Add(action);
                if (!running)
                {
                    running = true;
                    ThreadPool.QueueUserWorkItem(_ => Flush());
                }
            }
        }

        /// <summary>
        /// Drops what is queued; nothing more runs after the action running now.
        /// </summary>
        internal void Stop()
        {
            lock (sync)
            {
                stopped = true;
                queue.Clear();
            }
        }

        private void Flush()
        {
            while (true)
            {
                List<Action> batch;
                lock (sync)
                {
                    if (queue.Count == 0 || stopped)
                    {
                        running = false;
                        return;
                    }
                    batch = queue;
                    queue = new List<Action>();
                }
                foreach (Action action in batch)
                {
                    lock (sync)
                    {
                        if (stopped)
                        {
                            break;
                        }
                    }
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        // A failing handler must not stop the messages after it.
                        Trace.TraceError("Retlang handler failed: " + ex);
                    }
                }
            }
        }
    }
}
