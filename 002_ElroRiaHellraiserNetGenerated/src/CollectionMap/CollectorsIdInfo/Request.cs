/*
 * Request asking about one collection entry, identified by a string id in field 1.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectorsIdInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _collectorsId = "";
    /// <summary>
    /// Starts as the empty string, which matches DefaultValue. An empty id is therefore not
    /// written, and a message without field 1 reads back as "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"collectorsId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string collectorsId
    {
      get { return _collectorsId; }
      set { _collectorsId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
