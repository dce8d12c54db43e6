/*
 * Defines a prime day reply as a protobuf-net contract: a required error code, six integers and a
 * repeated list of ObtainedProducts messages, under tags 1 to 8. Integers equal to zero are not
 * written, so a reply that sets only the error code and one id stays a few bytes long. The product
 * list starts empty and only grows when entries are added or read.
 */
namespace ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay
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
    private int _primeDayId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"primeDayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int primeDayId
    {
      get { return _primeDayId; }
      set { _primeDayId = value; }
    }
    private int _globalEventId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"globalEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int globalEventId
    {
      get { return _globalEventId; }
      set { _globalEventId = value; }
    }
    private int _remainingTime = default(int);
    /// <summary>
    /// remainingTime is stored apart from duration, and this class does not relate the two. A
    /// reader that gets remainingTime 0 cannot tell whether the field was absent or zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainingTime
    {
      get { return _remainingTime; }
      set { _remainingTime = value; }
    }
    private int _duration = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    private int _remainingUsageAmount = default(int);
    /// <summary>
    /// Zero is omitted from the wire. A count of 127 fits in one varint byte, and 128 needs two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"remainingUsageAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainingUsageAmount
    {
      get { return _remainingUsageAmount; }
      set { _remainingUsageAmount = value; }
    }
    private int _currentHC1 = default(int);
    /// <summary>
    /// Uses the name as it stands; it is encoded as a varint like the other integers and dropped
    /// when zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currentHC1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentHC1
    {
      get { return _currentHC1; }
      set { _currentHC1 = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts> _obtainedProducts = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts>();
    /// <summary>
    /// A list of whole ObtainedProducts messages, where ShopBuyItem carries only one. Each element
    /// is a separate tag-8 entry, and deserialization adds to the list rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts> obtainedProducts
    {
      get { return _obtainedProducts; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
