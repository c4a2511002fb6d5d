/*
 * Holds a broker's contact details as seven required string members and converts them to and from
 * protocol-buffer bytes with protobuf-net. Encode serializes the whole object. Decode reads the
 * bytes into a new instance and copies each member onto the current object, so an existing object
 * can be refilled in place.
 */
using System.IO;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    /// <summary>
    /// The broker object in the system.
    /// </summary>
    [ProtoContract]
    public class Broker : IMessage
    {

        /// <summary>
        /// These numbers are the wire tags, so changing or reusing one makes previously encoded
        /// brokers decode into the wrong members.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string Address { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string VATNumber { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public string ContactPerson { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public string Telephone { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public string AccountEmail { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public string Website { get; set; }

        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, this); 
           
            return ms.ToArray(); 
        }

        public void Decode(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data); 
            ms.Position = 0;

            // Deserialize builds a separate object, and the copies below replace every member of
            // this one; a field absent from the data ends up null here.
            Broker deserialized = Serializer.Deserialize<Broker>(ms);
            this.AccountEmail = deserialized.AccountEmail;
            this.Address = deserialized.Address;
            this.ContactPerson = deserialized.ContactPerson;
            this.Name = deserialized.Name;
            this.Telephone = deserialized.Telephone;
            this.VATNumber = deserialized.VATNumber;
            this.Website = deserialized.Website;
        }

    } // Broker
}
