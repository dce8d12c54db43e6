/*
 * Defines the messages for one call. Request carries three optional ints, difficulty, world and
 * stars, under tags 1 to 3. Response returns a required error code under tag 1 plus an optional
 * ObtainedProducts message under tag 2.
 */
namespace ElroRia.Hellraiser.Net.Generated.AdventureMode.CollectStarReward
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private int _difficulty = default(int);
    /// <summary>
    /// All three ints default to 0 and are skipped when 0. A request for difficulty 0, world 0 and
    /// 0 stars therefore encodes to an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
    private int _world = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int world
    {
      get { return _world; }
      set { _world = value; }
    }
    private int _stars = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stars
    {
      get { return _stars; }
      set { _stars = value; }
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
    /// The error code is required, so it is written even at the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// rewards stays null unless set and is written only when non-null. When the sender leaves tag
    /// 2 out, the reader sees null, so callers should check it before use.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _rewards = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts rewards
    {
      get { return _rewards; }
      set { _rewards = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
