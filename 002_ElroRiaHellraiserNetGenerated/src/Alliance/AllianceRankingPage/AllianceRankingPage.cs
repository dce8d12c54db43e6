/*
 * Defines one exchange as protobuf-net contracts: Request declares no fields and Response returns
 * a required error value, two lists of AllianceRankingEntry and an optional topEntryAmount. An
 * empty Request encodes to zero bytes unless its extension buffer holds captured unknown fields.
 * When a reply is decoded into Response, protobuf-net fills the lists through their getters and
 * the scalar fields through their setters.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPage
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
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it equals the default, so every
    /// encoded Response carries tag byte 0x08 (field 1, varint) followed by the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so decoding appends into it. Merging data into an
    /// instance that already holds entries adds to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry> _entries = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry>();
    [global::ProtoBuf.ProtoMember(2, Name=@"entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry> entries
    {
      get { return _entries; }
    }
    private int _topEntryAmount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"topEntryAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int topEntryAmount
    {
      get { return _topEntryAmount; }
      set { _topEntryAmount = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry> _playerScopeEntries = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry>();
    [global::ProtoBuf.ProtoMember(4, Name=@"playerScopeEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceRankingEntry> playerScopeEntries
    {
      get { return _playerScopeEntries; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface implementation is reachable only through an IExtensible reference.
    /// Passing the field by ref lets protobuf-net create the buffer when it is first needed and
    /// store it back here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
