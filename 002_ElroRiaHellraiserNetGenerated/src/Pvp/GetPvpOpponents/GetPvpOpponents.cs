/*
 * Carries the request for player-versus-player opponents and its reply. The Request declares no
 * fields, so on its own it serializes to no bytes beyond preserved extension data. The Response
 * holds a required error code, a repeated list of PvpOpponent messages, a nested ObtainedProducts
 * message and six integers; the integers and the nested message are omitted when zero or null.
 * Tags, not property names, identify data on the wire, so new fields need tag numbers not yet used
 * in this contract.
 */
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetPvpOpponents
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created on first need through GetExtensionObject, this holds fields whose tags the class
    /// does not declare, so data from a peer with a larger contract survives a read followed by a
    /// write.
    /// </summary>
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
    /// <summary>
    /// Readonly and initialized, so the list is never null. With no setter, protobuf-net fills it
    /// by adding items, and deserializing into an instance that already holds opponents appends to
    /// them. An empty list writes nothing under tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvpOpponent> _opponents = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvpOpponent>();
    [global::ProtoBuf.ProtoMember(2, Name=@"opponents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvpOpponent> opponents
    {
      get { return _opponents; }
    }
    private int _refreshCost = default(int);
    /// <summary>
    /// A cost of 0 is not written and a missing tag leaves the initializer's 0, so a zero cost
    /// cannot be told apart from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refreshCost
    {
      get { return _refreshCost; }
      set { _refreshCost = value; }
    }
    private int _tierTimeLeftS = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tierTimeLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tierTimeLeftS
    {
      get { return _tierTimeLeftS; }
      set { _tierTimeLeftS = value; }
    }
    private int _tierId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tierId
    {
      get { return _tierId; }
      set { _tierId = value; }
    }
    /// <summary>
    /// Null leaves tag 6 off the wire, and a reader that sees no tag 6 keeps null here.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _tierRewards = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tierRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts tierRewards
    {
      get { return _tierRewards; }
      set { _tierRewards = value; }
    }
    private int _dailyTierTimeLeftS = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dailyTierTimeLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyTierTimeLeftS
    {
      get { return _dailyTierTimeLeftS; }
      set { _dailyTierTimeLeftS = value; }
    }
    private int _pvpRanking = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pvpRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpRanking
    {
      get { return _pvpRanking; }
      set { _pvpRanking = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
