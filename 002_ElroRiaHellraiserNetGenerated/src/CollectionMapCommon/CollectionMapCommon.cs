/*
 * Shared types for the collection map messages. CollectionMapEntries wraps a repeated list of
 * CollectionMapEntry, and each entry pairs a string id with a CollectionMapEntryState and a new
 * flag. The CollectionMap, CollectionMapUpdate and CollectionMapVisitor replies embed
 * CollectionMapEntries as an optional nested message in their field 2.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMapCommon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectionMapEntries")]
  public class CollectionMapEntries : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and initialized up front. protobuf-net appends each decoded entry through the
    /// getter, so list order follows the order of field-1 entries on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntry> _entries = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntry> entries
    {
      get { return _entries; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectionMapEntry")]
  public class CollectionMapEntry : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The empty string default is omitted on write, so an entry with no id reads back as "" rather
    /// than null.
    /// </summary>
    private string _collectorsId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"collectorsId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string collectorsId
    {
      get { return _collectorsId; }
      set { _collectorsId = value; }
    }
    /// <summary>
    /// LOCKED is 0 and also the DefaultValue, so a locked entry writes no field 2. A reader that
    /// finds no field 2 leaves LOCKED in place.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntryState _state = global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntryState.LOCKED;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntryState.LOCKED)]
    public global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntryState state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// False is not written, so only entries whose isNew is true put field 3 on the wire.
    /// </summary>
    private bool _isNew = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Entry states run from LOCKED at 0 to OWNED_AND_COMPLETED at 4. The ProtoEnum values are the
  /// wire numbers, so renumbering a member changes what peers already using these numbers read.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CollectionMapEntryState")]
  public enum CollectionMapEntryState
  {
    [global::ProtoBuf.ProtoEnum(Name = @"LOCKED", Value = 0)]
    LOCKED = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"UNLOCKED", Value = 1)]
    UNLOCKED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"OWNED", Value = 2)]
    OWNED = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"OWNED_AND_PARTLY_COMPLETED", Value = 3)]
    OWNED_AND_PARTLY_COMPLETED = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"OWNED_AND_COMPLETED", Value = 4)]
    OWNED_AND_COMPLETED = 4
  }
  
}
