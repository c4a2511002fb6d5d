// Stands in for Retlang's channels (Retlang.Channels): the link between the buses of one factory.
namespace Retlang.Channels
{
    using System;
    using System.Collections.Generic;

    internal class Channel
    {
        private readonly List<Action<object, object>> receivers = new List<Action<object, object>>();

        internal void Join(Action<object, object> receiver)
        {
            lock (receivers) receivers.Add(receiver);
        }

        internal void Leave(Action<object, object> receiver)
        {
            lock (receivers) receivers.Remove(receiver);
        }

        internal void Publish(object topic, object msg)
        {
            Action<object, object>[] current;
            lock (receivers) current = receivers.ToArray();
            foreach (Action<object, object> receive in current)
            {
                receive(topic, msg);
            }
        }
    }
}
