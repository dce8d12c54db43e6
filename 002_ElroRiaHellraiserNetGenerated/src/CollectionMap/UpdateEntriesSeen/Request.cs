/*
 * Request carrying a list of collection entry ids in repeated string field 1, and no other fields.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.UpdateEntriesSeen
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never null. Deserializing appends to the existing list, so reusing an instance keeps earlier
    /// ids, and an empty list sends an empty message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _collectorsIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"collectorsIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> collectorsIds
    {
      get { return _collectorsIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
