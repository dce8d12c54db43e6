/*
 * Defines the ChangePassword exchange: the Request sends the mail string and the current and new
 * passwords, and the Response returns an error code plus an optional newPassword string. All three
 * Request strings are required and are written on every send, while the Response's second field
 * may be absent.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.ChangePassword
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _mail;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private string _currentPassword;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="currentPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string currentPassword
    {
      get { return _currentPassword; }
      set { _currentPassword = value; }
    }
    private string _newPassword;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="newPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string newPassword
    {
      get { return _newPassword; }
      set { _newPassword = value; }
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
    /// Because the field is required, the error code is written even when it holds the enum's zero
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private string _newPassword = "";
    /// <summary>
    /// Because the default is an empty string, protobuf-net skips this field when it is empty, and
    /// a reader that finds no field 2 keeps the initialiser's "". An absent field and an empty one
    /// therefore look the same after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="newPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newPassword
    {
      get { return _newPassword; }
      set { _newPassword = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
