/*
 * Pairs an empty Request with a Response holding a required error value plus four optional event
 * fields: three ints and a string.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent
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
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue agree at 0, which is what makes omission consistent: a
    /// writer skips 0, and a reader that never sees field 2 is left with the same 0.
    /// </summary>
    private int _eventId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    private int _remainingTime = default(int);
    /// <summary>
    /// Uses tag 0x18; a value of 300 encodes as 18 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainingTime
    {
      get { return _remainingTime; }
      set { _remainingTime = value; }
    }
    /// <summary>
    /// remainingTime and duration are independent fields; nothing here derives one from the other
    /// or keeps remainingTime within duration.
    /// </summary>
    private int _duration = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// Encoded as a length-delimited UTF-8 string under tag 0x2A. The content is carried as-is with
    /// no parsing in this class, and a value equal to the default is not written.
    /// </summary>
    private string _eventParams = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"eventParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string eventParams
    {
      get { return _eventParams; }
      set { _eventParams = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
