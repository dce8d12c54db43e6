/*
 * Defines a ping exchange in which the Request and the Response each carry one required int at
 * field 1, written as a plain varint.
 */
namespace ElroRia.Hellraiser.Net.Generated.Ping
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private int _ping;
    /// <summary>
    /// Because the field is required, a ping of 0 is still sent as the two bytes 0x08 0x00, and a
    /// value of 150 becomes 0x08 0x96 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ping", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ping
    {
      get { return _ping; }
      set { _ping = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private int _ping;
    /// <summary>
    /// The reply uses the same field number and encoding, so its bytes for a given number match the
    /// request's bytes exactly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ping", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ping
    {
      get { return _ping; }
      set { _ping = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
