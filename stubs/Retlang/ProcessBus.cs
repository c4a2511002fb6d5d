// Stands in for Retlang's process bus API (Retlang): IProcessBus, its factory, topic selectors,
// message handlers and headers.
namespace Retlang
{
    using System;
    using System.Collections.Generic;
    using Retlang.Channels;
    using Retlang.Core;
    using Retlang.Fibers;

    /// <summary>
    /// Handles one message; runs on a pool thread.
    /// </summary>
    public delegate void OnMessage<T>(IMessageHeader header, T msg);

    /// <summary>
    /// What came with a message.
    /// </summary>
    public interface IMessageHeader
    {
        /// <summary>
        /// The topic the message was published on (a symbol for quotes and trades).
        /// </summary>
        object Topic { get; }
    }

    /// <summary>
    /// A bus joined to the other buses of its factory: what one publishes, all receive.
    /// </summary>
    public interface IProcessBus
    {
        /// <summary>
        /// Calls the handler for each message of type T whose topic the selector accepts.
        /// </summary>
        void Subscribe<T>(TopicSelector<string> topic, OnMessage<T> onMessage);

        /// <summary>
        /// Sends the message to the subscribers of every running bus of the same factory.
        /// </summary>
        void Publish(object topic, object msg);

        /// <summary>
        /// Leaves the factory's buses; nothing more is delivered to this bus's subscribers.
        /// </summary>
        void Stop();
    }

    /// <summary>
    /// Accepts the topics of type T that the predicate accepts.
    /// </summary>
    public class TopicSelector<T>
    {
        private readonly Predicate<T> match;

        public TopicSelector(Predicate<T> match)
        {
            this.match = match;
        }

        internal bool Matches(object topic)
        {
            return topic is T && match((T)topic);
        }
    }

    /// <summary>
    /// Makes buses that share one channel (one factory per kind of message).
    /// </summary>
    public class ProcessBusFactory
    {
        private readonly Channel channel = new Channel();

        /// <summary>
        /// A new bus delivering on the thread pool, one message at a time in publishing order.
        /// </summary>
        public IProcessBus CreatePooledAndStart()
        {
            ProcessBus bus = new ProcessBus(channel);
            channel.Join(bus.Deliver);
            return bus;
        }
    }

    internal class ProcessBus : IProcessBus
    {
        private readonly Channel channel;
        private readonly PoolFiber fiber = new PoolFiber();
        private readonly List<Func<object, object, Action>> subscriptions = new List<Func<object, object, Action>>();

        internal ProcessBus(Channel channel)
        {
            this.channel = channel;
        }

        public void Subscribe<T>(TopicSelector<string> topic, OnMessage<T> onMessage)
        {
            lock (subscriptions)
            {
                subscriptions.Add((t, msg) => topic.Matches(t) && msg is T ? () => onMessage(new MessageHeader(t), (T)msg) : (Action)null);
            }
        }

        public void Publish(object topic, object msg)
        {
            channel.Publish(topic, msg);
        }

        public void Stop()
        {
            channel.Leave(Deliver);
            fiber.Stop();
        }

        /// <summary>
        /// Queues the message for each matching subscriber.
        /// </summary>
        internal void Deliver(object topic, object msg)
        {
            lock (subscriptions)
            {
                foreach (Func<object, object, Action> subscription in subscriptions)
                {
                    Action handle = subscription(topic, msg);
                    if (handle != null)
                    {
                        fiber.Enqueue(handle);
                    }
                }
            }
        }
    }
}
