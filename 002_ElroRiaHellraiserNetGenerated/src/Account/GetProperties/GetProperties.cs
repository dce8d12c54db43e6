/*
 * Wire contracts for the properties call: the Request has no fields at all, and the Response
 * returns an error code with a list of properties.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.GetProperties
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no declared fields the request encodes to an empty message; any field it receives
    /// anyway is kept in this extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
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
    /// Readonly with a getter only: decoding appends into this existing list, so a reply with no
    /// properties leaves it empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Property> _properties = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Property>();
    /// <summary>
    /// Repeated field 2 with no IsRequired: an empty list writes nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Property> properties
    {
      get { return _properties; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
