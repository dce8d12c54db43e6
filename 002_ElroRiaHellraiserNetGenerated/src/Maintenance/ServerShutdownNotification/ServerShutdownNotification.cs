/*
 * Defines the server shutdown notification exchange: an empty Request and a Response with an error
 * code, a boolean flag and a float value. protobuf-net maps each property to its tag number. The
 * error code is always written, while the flag and the float are dropped when they are false or
 * zero.
 */
namespace ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// IsRequired puts the error code on the wire even at the enum's zero value, so it is present
    /// in every serialized Response instead of being implied by absence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private bool _shutdownInProgress = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shutdownInProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool shutdownInProgress
    {
      get { return _shutdownInProgress; }
      set { _shutdownInProgress = value; }
    }
    private float _timeLeftS = default(float);
    /// <summary>
    /// FixedSize stores the float as four raw bytes. Because of the DefaultValue, 0 is not written,
    /// so an absent tag and 0 read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeLeftS", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float timeLeftS
    {
      get { return _timeLeftS; }
      set { _timeLeftS = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
