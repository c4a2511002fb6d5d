using System;

namespace Alvero.Trader.Data.WatchList
{
    /// <summary>
    /// Carries the watch list or watch-list item a change was made to.
    /// </summary>
    public class WatchListEventArg<T> : EventArgs
    {
        private T obj;

        public WatchListEventArg(T obj)
        {
            this.obj = obj;
        }

        public T Object
        {
            get { return obj; }
        }
    }
}
