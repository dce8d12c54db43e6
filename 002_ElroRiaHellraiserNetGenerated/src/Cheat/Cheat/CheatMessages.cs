/*
 * Declares the protobuf-net request and reply for running a cheat command. The Request carries one
 * required cheat string; the Response returns a required error code, optional text output and
 * optional obtained products. The optional members use DefaultValue attributes that match their
 * initializers, so empty output and null products are left off the wire and read back the same
 * way.
 */
namespace ElroRia.Hellraiser.Net.Generated.Cheat.Cheat {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private string _cheat;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Required string under tag 1. With no initializer, it stays null on a new Request until
    /// assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cheat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cheat {
      get { return _cheat; }
      set { _cheat = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    private string _output = "";
    private ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Required error, written even at the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"output", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string output {
      get { return _output; }
      set { _output = value; }
    }
    /// <summary>
    /// Nested ObtainedProducts under tag 3, null unless assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.ObtainedProducts))]
    public ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
