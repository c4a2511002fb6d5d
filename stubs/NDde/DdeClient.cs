// Stands in for NDde's DDE client (NDde.Client): a conversation with a DdeServer registered in
// this process, for requests and advise loops.
using System;
using System.Collections.Generic;
using NDde.Server;

namespace NDde.Client
{
    public class DdeClient
    {
        internal readonly Dictionary<string, int> AdviseLoops = new Dictionary<string, int>();
        private readonly string service;
        private readonly string topic;
        private DdeServer server;
        private DdeConversation conversation;

        public DdeClient(string service, string topic)
        {
            this.service = service;
            this.topic = topic;
        }

        public string Topic { get { return topic; } }

        /// <summary>
        /// Raised with the data of an item whose advise loop the client started.
        /// </summary>
        public event EventHandler<DdeAdviseEventArgs> Advise;

        public void Connect()
        {
            DdeServer found;
            lock (DdeServer.Registered)
            {
                DdeServer.Registered.TryGetValue(service, out found);
            }
            if (found == null || !found.OnBeforeConnect(topic))
            {
                throw new InvalidOperationException("The client failed to connect to " + service + "|" + topic + ".");
            }
            server = found;
            conversation = new DdeConversation(topic);
            server.Clients.Add(this);
            server.OnAfterConnect(conversation);
        }

        public void Disconnect()
        {
            if (server != null)
            {
                server.Clients.Remove(this);
                server.OnDisconnect(conversation);
                server = null;
                AdviseLoops.Clear();
            }
        }

        /// <summary>
        /// The item's data as the server returns it, or null when the server did not process the
        /// request.
        /// </summary>
        public byte[] Request(string item, int format)
        {
            return server.OnRequest(conversation, item, format).Data;
        }

        public void StartAdvise(string item, int format)
        {
            if (!server.OnStartAdvise(conversation, item, format))
            {
                throw new InvalidOperationException("The server refused the advise loop on " + item + ".");
            }
            AdviseLoops[item] = format;
        }

        internal void OnAdvise(string item, byte[] data)
        {
            EventHandler<DdeAdviseEventArgs> handler = Advise;
            if (handler != null)
            {
                handler(this, new DdeAdviseEventArgs(item, data));
            }
        }
    }

    public class DdeAdviseEventArgs : EventArgs
    {
        private readonly string item;
        private readonly byte[] data;

        public DdeAdviseEventArgs(string item, byte[] data)
        {
            this.item = item;
            this.data = data;
        }

        public string Item { get { return item; } }
        public byte[] Data { get { return data; } }
    }
}
