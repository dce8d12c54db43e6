/*
 * Describes the FacebookRegister call: the Request sends a token, the mail string and a password
 * as required strings, plus an optional device number and account hash, and the Response reports
 * an error code. The layout inserts mail and password as fields 2 and 3, which moves deviceId and
 * accountHash to fields 4 and 5. Because of that shift, bytes for this request do not decode
 * correctly as a FacebookLogin request, or the other way round.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.FacebookRegister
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
    private string _mail;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private string _password;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private int _deviceId = default(int);
    /// <summary>
    /// deviceId is omitted when it is 0; set to 7, it becomes the tag 0x20 (field 4 shifted left
    /// three bits, varint type), followed by 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="deviceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    private long _accountHash = default(long);
    /// <summary>
    /// A zero hash is not written, so the receiver cannot tell an unset hash from a hash that
    /// really is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="accountHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
