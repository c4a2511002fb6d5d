/*
 * Holds an integer order identifier with a timestamp, both freely readable and writable.
 */
using System;

namespace Alvero.Trader.Managers
{
    public class OrderID
    {
        int id;
        public int Id { get { return id; } set { id = value; } }
        DateTime lastTime;
        public DateTime LastTime { get { return lastTime; } set { lastTime = value; } }
    }
}
