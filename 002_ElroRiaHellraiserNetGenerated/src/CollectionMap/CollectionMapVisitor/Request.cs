/*
 * Request naming whose collection map to view, using an optional account id message in field 1.
 * The class only holds data for protobuf-net to serialize.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _accountId = null;
    /// <summary>
    /// Defaults to null, and a null id is not written, so the message then carries no field 1 at
    /// all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
