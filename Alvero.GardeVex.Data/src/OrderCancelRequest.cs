/*
 * Cancel-order message carried as protobuf bytes. protobuf-net serializes its ten tagged
 * properties. Encode writes the current instance to a byte array. Decode reads such an array into
 * a temporary instance and copies every property onto this one, so an existing object can be
 * refilled in place.
 */
using System;
using System.Linq;
using System.IO;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
  [ProtoContract]
  public class OrderCancelRequest
  {
    private string _originalClientOrderID;
    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire, so renumbering breaks decoding
    /// of bytes already written. IsRequired makes protobuf-net write each member even when it holds
    /// its default value.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public string OriginalClientOrderID
    {
      get { return _originalClientOrderID; }
      set { _originalClientOrderID = value; }
    }

    private string _symbol;
    [ProtoMember(2, IsRequired = true)]
    public string Symbol
    {
      get { return _symbol; }
      set { _symbol = value; }
    }

    private Side _side;
    [ProtoMember(3, IsRequired = true)]
    public Side Side
    {
      get { return _side; }
      set { _side = value; }
    }
    
    private string _clientOrderID;
    [ProtoMember(4, IsRequired = true)]
    public string ClientOrderID
    {
      get { return _clientOrderID; }
      set { _clientOrderID = value; }
    }
    
    private DateTime _transactTime;
    [ProtoMember(5, IsRequired = true)]
    public DateTime TransactTime
    {
      get { return _transactTime; }
      set { _transactTime = value; }
    }
    
    private string _clientID;
    [ProtoMember(6, IsRequired = true)]
    public string ClientID
    {
      get { return _clientID; }
      set { _clientID = value; }
    }
    
    private int _orderQuantity;
    [ProtoMember(7, IsRequired = true)]
    public int OrderQuantity
    {
      get { return _orderQuantity; }
      set { _orderQuantity = value; }
    }

      private OrderType _orderType;
    [ProtoMember(8, IsRequired = true)]
    public OrderType OrderType
    {
      get { return _orderType; }
      set { _orderType = value; }
    }

    private string _orderId;
    [ProtoMember(9, IsRequired = true)]
    public string OrderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }

    private string _account;
    [ProtoMember(10, IsRequired = true)]
    public string Account
    {
	    get { return _account;}
	    set { _account = value;}
    }

    #region Serialization / Deserialization  / Helpers

    /// <summary>
    /// ToArray copies out only the bytes written, so the array length equals the encoded size
    /// rather than the stream's buffer capacity.
    /// </summary>
    public byte[] Encode()
    {
      var ms = new MemoryStream();
      ProtoBuf.Serializer.Serialize(ms, this);
      return ms.ToArray();
    }

    /// <summary>
    /// Copies all ten properties from the decoded instance. A property added to the contract must
    /// also be copied here, or Decode leaves its previous value on this object. Malformed bytes
    /// make Deserialize throw, and null data fails when the stream is created.
    /// </summary>
    public void Decode(byte[] data)
    {
      OrderCancelRequest decoded = ProtoBuf.Serializer.Deserialize<OrderCancelRequest>(new MemoryStream(data));
      ClientID = decoded.ClientID;
      ClientOrderID = decoded.ClientOrderID;
      OrderId = decoded.OrderId;
      OrderQuantity = decoded.OrderQuantity;
      OrderType = decoded.OrderType;
      OriginalClientOrderID = decoded.OriginalClientOrderID;
      Side = decoded.Side;
      Symbol = decoded.Symbol;
      TransactTime = decoded.TransactTime;
      Account = decoded.Account;
    }
    #endregion
}
}
