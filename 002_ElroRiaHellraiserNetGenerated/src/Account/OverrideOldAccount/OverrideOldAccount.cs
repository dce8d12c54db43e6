/*
 * Request and Response pair for an account override call. The Request names a player id, an
 * override flag, a bundle id and a platform, and the Response returns a required error code with a
 * mail string. Optional fields left at their defaults are dropped from the wire, and the receiver
 * gets the same defaults back from the initializers.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccount
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// playerID travels as a string here, unlike the int playerId in the Register and Login
    /// messages.
    /// </summary>
    private string _playerID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }
    /// <summary>
    /// False is the default and is omitted, so the flag only shows up on the wire when it is true.
    /// </summary>
    private bool _shouldOverride = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shouldOverride", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool shouldOverride
    {
      get { return _shouldOverride; }
      set { _shouldOverride = value; }
    }
    private string _bundleID = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bundleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bundleID
    {
      get { return _bundleID; }
      set { _bundleID = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both use PlatformId.WEB, so WEB is not written, and a
    /// Request with no field 4 reads back as WEB because the initializer runs before
    /// deserialization. The two must change together, or an omitted value would decode as something
    /// other than what was sent.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.PlatformId _platformId = global::ElroRia.Hellraiser.Net.Generated.PlatformId.WEB;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.PlatformId.WEB)]
    public global::ElroRia.Hellraiser.Net.Generated.PlatformId platformId
    {
      get { return _platformId; }
      set { _platformId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Required field, written even at the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private string _mail = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
