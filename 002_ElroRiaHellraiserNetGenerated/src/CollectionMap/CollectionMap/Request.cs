/*
 * Defines a field-less CollectionMap request that protobuf-net encodes with no bytes, apart from
 * any extension data the hook keeps.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
