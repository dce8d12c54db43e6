/*
 * Defines the messages for one call. Request has no fields, and Response reports an error code, an
 * accepted flag, optional alliance data and a role id under tags 1 to 4.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution
{
  /// <summary>
  /// With no members, a Request encodes to zero bytes unless it holds unknown fields kept from an
  /// earlier read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private bool _accepted = default(bool);
    /// <summary>
    /// False is the default and is not sent, so a reader cannot tell a false value from an omitted
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool accepted
    {
      get { return _accepted; }
      set { _accepted = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData _allianceInfo = null;
    /// <summary>
    /// allianceInfo is null unless set and is omitted when null. A reader gets null here whenever
    /// the sender left it out, whatever accepted says.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData allianceInfo
    {
      get { return _allianceInfo; }
      set { _allianceInfo = value; }
    }
    private int _roleId = default(int);
    /// <summary>
    /// A role id of 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
