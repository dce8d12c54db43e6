/*
 * Shapes the FacebookLogin call: the Request sends a required token string and two optional
 * numbers, and the Response returns only an error code. The optional fields are written only when
 * they differ from their zero defaults.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.FacebookLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _authToken;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="authToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string authToken
    {
      get { return _authToken; }
      set { _authToken = value; }
    }
    private int _deviceId = default(int);
    /// <summary>
    /// With a default of zero, deviceId is left off the wire when it is 0. A value of 5 is written
    /// as the tag 0x10 (field 2, varint), then 0x05, and a reader that sees no field 2 leaves the
    /// value at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="deviceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    private long _accountHash = default(long);
    /// <summary>
    /// accountHash is a plain varint, so a negative hash costs ten bytes and a hash of zero is not
    /// sent at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="accountHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long accountHash
    {
      get { return _accountHash; }
      set { _accountHash = value; }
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
