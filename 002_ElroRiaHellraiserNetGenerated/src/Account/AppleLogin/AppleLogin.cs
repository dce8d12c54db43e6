/*
 * Carries an AppleLogin attempt as a protobuf-net Request of three strings, two byte arrays and a
 * long, answered by a Response that holds one error code. Every Request field is required, so each
 * one is written even when it holds its default value. Byte arrays are length-prefixed on the wire
 * just like strings, and each message keeps unknown wire fields in its own extension object.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.AppleLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _publicKeyUrl;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="publicKeyUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string publicKeyUrl
    {
      get { return _publicKeyUrl; }
      set { _publicKeyUrl = value; }
    }
    private string _playerID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }
    private string _bundleID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="bundleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bundleID
    {
      get { return _bundleID; }
      set { _bundleID = value; }
    }
    private byte[] _signature;
    /// <summary>
    /// The signature and salt arrays are written as a length prefix followed by the raw bytes, with
    /// no text encoding. The getter returns the stored array reference, so any change made through
    /// it alters the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    private byte[] _salt;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="salt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] salt
    {
      get { return _salt; }
      set { _salt = value; }
    }
    private long _timestamp;
    /// <summary>
    /// The timestamp uses plain varint encoding: a positive value such as 300 takes two bytes (0xAC
    /// 0x02), while any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
