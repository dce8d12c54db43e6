/*
 * Defines the request and reply messages of the AndroidLogin exchange as protobuf-net contracts:
 * the client fills Request with four strings, and the server answers with a Response that carries
 * only an error code. Both types keep wire fields they do not declare in a lazily created
 * extension object, so data from a wider schema survives being read and written back.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.AndroidLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _authCode;
    /// <summary>
    /// Every Request field is marked IsRequired, so protobuf-net writes it even when it is empty;
    /// authCode goes out as the tag byte 0x0A (field 1, length-delimited), then the length and the
    /// UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="authCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string authCode
    {
      get { return _authCode; }
      set { _authCode = value; }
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
    private string _applicationName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="applicationName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string applicationName
    {
      get { return _applicationName; }
      set { _applicationName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private ErrorCodes _error;
    /// <summary>
    /// The enum travels as a plain varint, so a zero code is still written because the field is
    /// required, and a negative code would take ten bytes.
    /// </summary>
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
