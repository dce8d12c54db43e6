/*
 * Defines a currency query whose Request has no fields of its own, so apart from any kept
 * extension data it serialises to zero bytes. The Response returns an error code and a list of
 * Currency entries.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net fills it by adding items.
    /// Deserialising into an instance that already holds entries appends the new ones instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Currency> _currencies = new global::System.Collections.Generic.List<Currency>();
    private ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name="currencies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Currency> currencies
    {
      get { return _currencies; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
