using System.Text;
using System.Collections.Generic;
using NDde.Server;

namespace Alvero.Trader.DDE.Server 
{
    public class AlveroDDEServer : DdeServer
    {
        /// <summary>
        /// Number of the standard plain-text clipboard format.
        /// </summary>
        const int CF_TEXT = 1;

        /// <summary>
        /// Latest text value per topic, then per item. Entries are added or replaced and never
        /// removed.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> data;
        public AlveroDDEServer(string service)
            : base(service)
        {
            data = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// Stores the latest value and tells advising clients only when it differs from the stored
        /// one. The first value for an item always advises, even if it is empty.
        /// </summary>
        public void AdviseNew(string topic, string item, string newvalue)
        {
            bool advise = true;
            if (data.ContainsKey(topic))
            {
                Dictionary<string, string> values = data[topic];
                if (values.ContainsKey(item))
                {
                    string oldvalue = values[item];
                    if (oldvalue == newvalue)
                        advise = false;

                    // Written even when equal, which leaves the stored value the same.
                    values[item] = newvalue;
                }
                else values.Add(item, newvalue);
            }
            else
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                values.Add(item, newvalue);
                data.Add(topic, values);
            }
            if (advise)
                Advise(topic, item);
        }

        public override void Register()
        {
            // You must call the base class Register method.
            base.Register();
        }

        public  override void Unregister()
        {
            // You must call the base class Unregister method.
            base.Unregister();
        }

        protected override bool OnBeforeConnect(string topic)
        {
            // Return true to indicate that the client is allowed to connect,
            // false if the client is not allowed to connect.
            return true;
        }

        protected override void OnAfterConnect(DdeConversation conversation)
        {
        }

        protected override void OnDisconnect(DdeConversation conversation)
        {
        }

        protected override bool OnStartAdvise(DdeConversation conversation, string item, int format)
        {
            // Advise loops are accepted only for plain text, the only format OnAdvise and
            // OnRequest answer.
            return format == CF_TEXT;
        }

        protected override void OnStopAdvise(DdeConversation conversation, string item)
        {
            // The client has stopped advise loop.
        }

        protected override ExecuteResult OnExecute(DdeConversation conversation, string command)
        {
            // The client has requested a command be executed.
            return ExecuteResult.Processed;
        }

        protected override PokeResult OnPoke(DdeConversation conversation,
          string item, byte[] data, int format)
        {
            // The client has poked data into the server.
            return PokeResult.Processed;
        }

        protected override RequestResult OnRequest(DdeConversation conversation, string item, int format)
        {
            // The client is requesting a clipboard format.
            string value = "0";
            if (format == CF_TEXT)
            {
                if (data.ContainsKey(conversation.Topic))
                {
                    if  (data[conversation.Topic].ContainsKey(item))
                        value = data[conversation.Topic][item];
                }
                // Text replies are ASCII with a trailing null, so characters outside ASCII are not
                // sent as they are. An item never published reads as "0".
                return new RequestResult(Encoding.ASCII.GetBytes(value + '\0'));
            }
            else return RequestResult.NotProcessed;
        }

        protected override byte[] OnAdvise(string topic, string item, int format)
        {
            //  Send advise data on item from topic.
            // Null means the item or format is invalid.
            if (format == CF_TEXT)
            {
                // An item never published reads as "0", as in OnRequest.
                string value = "0";
                if (data.ContainsKey(topic) && data[topic].ContainsKey(item))
                    value = data[topic][item];
                return Encoding.ASCII.GetBytes(value + '\0');
            }
            else return null;
        }
    }
}
