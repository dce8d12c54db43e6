/*
 * Defines the protobuf-net request and response for adventure-mode energy: an empty Request and a
 * Response carrying an error code plus energy counts and refill timing. Both classes get their
 * wire form from protobuf-net attributes. The tag numbers, not the property names or declaration
 * order, identify each field on the wire, so changing a tag breaks compatibility with the other
 * end.
 */
namespace ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields read under tags this class does not declare, so an empty request still
    /// round-trips unknown data. GetExtensionObject creates it lazily only when called with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// IsRequired makes the serializer write the error even when it equals the enum's zero value,
    /// unlike the optional fields below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue attribute must agree. A value of 0 is not written, and
    /// a reader that finds no tag 2 keeps the initializer, so both ends see 0.
    /// </summary>
    private int _energyUnits = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energyUnits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energyUnits
    {
      get { return _energyUnits; }
      set { _energyUnits = value; }
    }
    private int _refillCap = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refillCap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refillCap
    {
      get { return _refillCap; }
      set { _refillCap = value; }
    }
    private int _passedSecondsTillNextUnit = default(int);
    /// <summary>
    /// TwosComplement writes plain varints. A count such as 30 takes one byte, but a negative value
    /// takes ten, because the sign extends to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"passedSecondsTillNextUnit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int passedSecondsTillNextUnit
    {
      get { return _passedSecondsTillNextUnit; }
      set { _passedSecondsTillNextUnit = value; }
    }
    private int _refillIntervalSeconds = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refillIntervalSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refillIntervalSeconds
    {
      get { return _refillIntervalSeconds; }
      set { _refillIntervalSeconds = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
