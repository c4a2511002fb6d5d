/*
 * Carries a subscription request and converts it to and from protobuf-net bytes. The request holds
 * a list of subscription strings and a dictionary whose keys and values are both SubscribeGroup.
 * Decode keeps the collections built by the deserializer, and GetProto returns the generated
 * schema text.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class Subscribe : IMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public List<string> Subscriptions { get; set; }

        /// <summary>
        /// Dictionary keys must be unique under SubscribeGroup's equality. On the wire each pair
        /// becomes a repeated key/value entry, with both halves encoded as SubscribeGroup.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public Dictionary<SubscribeGroup, SubscribeGroup> SubscriptionGroups { get; set; }

        #region IMessage
        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, this);

            return ms.ToArray();
        }


        public void Decode(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data);
            ms.Position = 0;

            // Both collections from the decoded instance replace the current ones by reference; no
            // entries are merged.
            Subscribe deserialized = ProtoBuf.Serializer.Deserialize<Subscribe>(ms);
            this.Subscriptions = deserialized.Subscriptions;
            this.SubscriptionGroups = deserialized.SubscriptionGroups;
        }
        #endregion

        // Used to grab the pb file
        public string GetProto()
        {
            return ProtoBuf.Serializer.GetProto<Subscribe>();
        }
    } // Subscribe
}
