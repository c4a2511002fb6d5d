// Stands in for NDde's DDE server (NDde.Server): Windows DDE can't run here, so a registered
// server keeps its service in this process and serves the in-process DdeClient.
using System;
using System.Collections.Generic;
using NDde.Client;

namespace NDde.Server
{
    public abstract class DdeServer
    {
        internal static readonly Dictionary<string, DdeServer> Registered = new Dictionary<string, DdeServer>();
        internal readonly List<DdeClient> Clients = new List<DdeClient>();
        private readonly string service;

        protected DdeServer(string service)
        {
            this.service = service;
        }

        public virtual void Register()
        {
            lock (Registered)
            {
                if (Registered.ContainsKey(service))
                {
                    throw new InvalidOperationException("The service " + service + " is already registered.");
                }
                Registered.Add(service, this);
            }
        }

        public virtual void Unregister()
        {
            Disconnect();
            lock (Registered)
            {
                Registered.Remove(service);
            }
        }

        /// <summary>
        /// Ends every conversation of this server.
        /// </summary>
        public virtual void Disconnect()
        {
            foreach (DdeClient client in Clients.ToArray())
            {
                client.Disconnect();
            }
        }

        /// <summary>
        /// Sends the item's current data to every client with an advise loop on it.
        /// </summary>
        public void Advise(string topic, string item)
        {
            foreach (DdeClient client in Clients.ToArray())
            {
                int format;
                if (client.Topic == topic && client.AdviseLoops.TryGetValue(item, out format))
                {
                    client.OnAdvise(item, OnAdvise(topic, item, format));
                }
            }
        }

        protected internal virtual bool OnBeforeConnect(string topic) { return true; }
        protected internal virtual void OnAfterConnect(DdeConversation conversation) { }
        protected internal virtual void OnDisconnect(DdeConversation conversation) { }
        protected internal virtual bool OnStartAdvise(DdeConversation conversation, string item, int format) { return false; }
        protected internal virtual void OnStopAdvise(DdeConversation conversation, string item) { }
        protected internal virtual ExecuteResult OnExecute(DdeConversation conversation, string command) { return ExecuteResult.NotProcessed; }
        protected internal virtual PokeResult OnPoke(DdeConversation conversation, string item, byte[] data, int format) { return PokeResult.NotProcessed; }
        protected internal virtual RequestResult OnRequest(DdeConversation conversation, string item, int format) { return RequestResult.NotProcessed; }
        protected internal virtual byte[] OnAdvise(string topic, string item, int format) { return null; }
    }

    public class DdeConversation
    {
        private readonly string topic;

        internal DdeConversation(string topic)
        {
            this.topic = topic;
        }

        public string Topic { get { return topic; } }
    }

    public struct ExecuteResult
    {
        public static readonly ExecuteResult Processed = new ExecuteResult(true);
        public static readonly ExecuteResult NotProcessed = new ExecuteResult(false);
        private readonly bool processed;

        private ExecuteResult(bool processed)
        {
            this.processed = processed;
        }
    }

    public struct PokeResult
    {
        public static readonly PokeResult Processed = new PokeResult(true);
        public static readonly PokeResult NotProcessed = new PokeResult(false);
        private readonly bool processed;

        private PokeResult(bool processed)
        {
            this.processed = processed;
        }
    }

    public struct RequestResult
    {
        public static readonly RequestResult NotProcessed = new RequestResult(null);
        private readonly byte[] data;

        public RequestResult(byte[] data)
        {
            this.data = data;
        }

        internal byte[] Data { get { return data; } }
    }
}
