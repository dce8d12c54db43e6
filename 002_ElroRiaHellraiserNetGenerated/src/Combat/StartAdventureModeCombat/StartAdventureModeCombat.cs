/*
 * Request and reply for starting an adventure-mode combat. The request picks the target by
 * difficulty, worldId and stageId, and adds an expectedHc1Compensation amount and a tracking
 * control state. The reply returns a required error code and, when set, a CombatData message. Each
 * request field is optional and is skipped on write while it holds its default.
 */
namespace ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private int _difficulty = default(int);
    /// <summary>
    /// Zero is the default and is not written. Under TwosComplement a positive value is a plain
    /// varint, while any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
    private int _worldId = default(int);
    /// <summary>
    /// Field 2: for worldId = 3, protobuf-net writes tag byte 0x10 and then 0x03, while worldId = 0
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"worldId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldId
    {
      get { return _worldId; }
      set { _worldId = value; }
    }
    private int _stageId = default(int);
    /// <summary>
    /// Field 3 uses tag byte 0x18. On the wire, a zero stageId cannot be told apart from one that
    /// was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stageId
    {
      get { return _stageId; }
      set { _stageId = value; }
    }
    private int _expectedHc1Compensation = default(int);
    /// <summary>
    /// Field 4, with its default of 0 omitted on write. This type passes the amount through as
    /// given and does not check it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    /// <summary>
    /// Starts at TRACKING_CONTROLLED_NEITHER, which is also its DefaultValue, so field 5 is sent
    /// only when another state is chosen.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState _trackingPlayerControlState = global::ElroRia.Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_NEITHER;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"trackingPlayerControlState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_NEITHER)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState trackingPlayerControlState
    {
      get { return _trackingPlayerControlState; }
      set { _trackingPlayerControlState = value; }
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
    /// Written even at the enum's default, because IsRequired disables default-skipping for this
    /// member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Null by default and not written while null, so a reply can consist of the error code alone.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatData _combat = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatData combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
