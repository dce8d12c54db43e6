/*
 * Carries a login exchange over protobuf-net. A Request holding mail, password, an account hash
 * and a device id is serialized to the wire. The Response that comes back holds a required error
 * code and an optional nested AccountData record. Each property is bound to a wire field by its
 * ProtoMember tag number, so the tags, not names or declaration order, decide compatibility with
 * the other side. Optional fields equal to their DefaultValue are left out when writing and come
 * back from the field initializer when reading, so an absent field and a default value look
 * identical.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.Login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initializer and the DefaultValue attribute agree, so an unset mail is not written and an
    /// absent field 1 reads back as the same initial value; changing one without the other would
    /// make absent and default decode differently.
    /// </summary>
    private string _mail = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private string _password = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private long _accountHash = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint: 0 is omitted, small positive values take
    /// one or two bytes, and any negative hash such as -1 takes the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"accountHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long accountHash
    {
      get { return _accountHash; }
      set { _accountHash = value; }
    }
    private int _deviceId = default(int);
    /// <summary>
    /// A deviceId of 0 equals the default and is not sent, so the receiver cannot tell 0 from a
    /// missing id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    /// <summary>
    /// Lazily filled store where protobuf-net keeps fields whose tags this class does not declare,
    /// so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this hands back the current store, which may be null; with true
    /// it allocates one into extensionObject on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// IsRequired true makes protobuf-net write the error on every serialization, even when it is
    /// the enum's zero value, so it carries no DefaultValue attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Null by default and omitted while null; after reading a Response without field 2 it stays
    /// null, so callers must check it before use.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.Account.Login.AccountData _accountData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accountData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.Login.AccountData accountData
    {
      get { return _accountData; }
      set { _accountData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Embedded as a length-delimited submessage under Response tag 2; its tags 1 to 8 form their own
  /// numbering, separate from the outer message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountData")]
  public class AccountData : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _accountId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _mail = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private string _password = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _accountHash = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"accountHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long accountHash
    {
      get { return _accountHash; }
      set { _accountHash = value; }
    }
    /// <summary>
    /// Booleans are one-byte varints; false equals the default and is not written, so only true
    /// values appear on the wire.
    /// </summary>
    private bool _defaultAcc = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defaultAcc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool defaultAcc
    {
      get { return _defaultAcc; }
      set { _defaultAcc = value; }
    }
    private bool _hasUserSetMail = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hasUserSetMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasUserSetMail
    {
      get { return _hasUserSetMail; }
      set { _hasUserSetMail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
