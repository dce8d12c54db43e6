/*
 * Level query exchange: the Request has no fields, and the Response returns a required error code,
 * an int level and a long xp. Both optional numbers are dropped when zero, so a reader sees level
 * 0 and xp 0 when they were absent.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel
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
    private int _level = default(int);
    /// <summary>
    /// TwosComplement encodes level as a varint: level 5 takes one byte plus the tag, and 0 is not
    /// written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _xp = default(long);
    /// <summary>
    /// xp is a 64-bit long, so values beyond int range fit; a negative xp would take ten bytes on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
