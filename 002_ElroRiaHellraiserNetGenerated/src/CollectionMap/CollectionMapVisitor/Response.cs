/*
 * Reply to the visitor request. It returns a required error code, the viewed account's map entries
 * and a player profile. The two nested messages are optional and stay null when the sender leaves
 * them out.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Field 1 is written even when it equals the default enum value, because IsRequired turns off
    /// the skipping of default values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntries _entries = null;
    /// <summary>
    /// Null unless field 2 was read or assigned, so a reply can carry a profile without any
    /// entries, or the reverse.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntries entries
    {
      get { return _entries; }
      set { _entries = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.PlayerProfile _playerProfile = null;
    /// <summary>
    /// Field 3 appears in this reply but not in the other collection map replies. It is null unless
    /// a profile message was read or assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.PlayerProfile playerProfile
    {
      get { return _playerProfile; }
      set { _playerProfile = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
