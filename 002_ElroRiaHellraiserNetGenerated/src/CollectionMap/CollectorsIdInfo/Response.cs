/*
 * Reply holding a required error code in field 1 and a repeated list of integers named
 * completedStars in field 2.
 */
namespace ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectorsIdInfo
{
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
    /// Readonly and created up front, so it is never null. protobuf-net fills it through the
    /// getter, appending each decoded int in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _completedStars = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// No IsPacked is set, so each element is written as its own field-2 varint. An empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"completedStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> completedStars
    {
      get { return _completedStars; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
