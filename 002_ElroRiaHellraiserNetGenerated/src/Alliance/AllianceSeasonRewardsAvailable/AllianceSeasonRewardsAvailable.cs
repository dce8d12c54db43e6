/*
 * Pairs an empty Request with a Response that combines a required error value, an optional
 * AllianceRankingEntry, an optional amount, a list of AllianceSeasonEndTopMember records and one
 * more optional AllianceSeasonEndTopMember. The same member contract appears both in the list and
 * as the single me field, so one record decodes identically in either place.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable
{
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
    /// <summary>
    /// Reuses the ranking-row contract rather than AllianceBasicData. Null is the default, so an
    /// absent field 2 leaves this null after decoding.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry _allianceInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry allianceInfo
    {
      get { return _allianceInfo; }
      set { _allianceInfo = value; }
    }
    private int _amount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// The list is readonly and getter-only, so callers fill it with Add. protobuf-net appends
    /// decoded members in wire order, which is the only ordering this class keeps.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSeasonEndTopMember> _topMembers = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSeasonEndTopMember>();
    [global::ProtoBuf.ProtoMember(4, Name=@"topMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSeasonEndTopMember> topMembers
    {
      get { return _topMembers; }
    }
    /// <summary>
    /// Separate from topMembers: nothing here requires it to match, or be absent from, that list.
    /// It stays null when field 5 is not sent.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSeasonEndTopMember _me = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"me", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSeasonEndTopMember me
    {
      get { return _me; }
      set { _me = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
