/*
 * Wire contract for one currency entry: an id and an amount, protobuf fields 1 and 2, both
 * varint-encoded as two's-complement ints.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Currency")]
  public class Currency : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    /// <summary>
    /// Optional with default 0: protobuf-net skips writing the value when it is 0, so a missing
    /// field and 0 read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _amount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// Holds fields this contract does not know, so protobuf-net can keep them and write them back
    /// out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
