/*
 * Replace-order message in the same protobuf form as the cancel request, carrying NewVolume and
 * NewPrice in place of a quantity. Encode serializes the instance to bytes. Decode deserializes
 * into a temporary instance and copies all eleven properties onto this one.
 */
using System;
using System.Linq;
using System.IO;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
  [ProtoContract]
  public class OrderReplaceRequest
  {
    private string _originalClientOrderID;
    /// <summary>
    /// Tags 1 to 6 match the cancel request. From 7 on they differ: 7 is NewVolume, 8 NewPrice, 9
    /// OrderType, 10 OrderId and 11 Account. Bytes from one message type therefore cannot be read
    /// as the other.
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
    
    private int _newVolume;
    [ProtoMember(7, IsRequired = true)]
    public int NewVolume
    {
      get { return _newVolume; }
      set { _newVolume = value; }
    }
    
    /// <summary>
    /// NewPrice is a double, so the price keeps binary floating-point rounding through encoding and
    /// decoding.
    /// </summary>
    private double _newPrice;
    [ProtoMember(8, IsRequired = true)]
    public double NewPrice
    {
      get { return _newPrice; }
      set { _newPrice = value; }
    }

      private OrderType _orderType;
    [ProtoMember(9, IsRequired = true)]
    public OrderType OrderType
    {
      get { return _orderType; }
      set { _orderType = value; }
    }

    private string _orderId;
    [ProtoMember(10, IsRequired = true)]
    public string OrderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }

  private string _account;
    [ProtoMember(11, IsRequired = true)]
    public string Account
    {
	    get { return _account;}
	    set { _account = value;}
    }

    #region Serialization / Deserialization  / Helpers

    public byte[] Encode()
    {
      // The stream is written from the start, and ToArray returns exactly the encoded bytes.
      var ms = new MemoryStream();
      ProtoBuf.Serializer.Serialize(ms, this);
      return ms.ToArray();
    }

    public void Decode(byte[] data)
    {
      // Deserialization throws on malformed data. Each of the eleven properties must be copied
      // below, so a new member needs a matching line here or Decode keeps its old value.
      OrderReplaceRequest decoded = ProtoBuf.Serializer.Deserialize<OrderReplaceRequest>(new MemoryStream(data));
      ClientID = decoded.ClientID;
      ClientOrderID = decoded.ClientOrderID;
      OrderId = decoded.OrderId;
      NewVolume = decoded.NewVolume;
      NewPrice = decoded.NewPrice;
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
