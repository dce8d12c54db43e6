/*
 * Models a Feedback submission: the Request sends a language string, a numeric source id and the
 * message text, and the Response returns an error code and an optional feedbackBlockedUntil
 * number. All Request fields are required, so each one is written on every send.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.Feedback
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _language;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string language
    {
      get { return _language; }
      set { _language = value; }
    }
    private int _sourceId;
    /// <summary>
    /// sourceId is a plain varint, and it is written even when it is 0 because the field is
    /// required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="sourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sourceId
    {
      get { return _sourceId; }
      set { _sourceId = value; }
    }
    private string _text;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private ErrorCodes _error;
    /// <summary>
    /// Because the field is required, a zero error code still goes on the wire as the bytes 0x08
    /// 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private int _feedbackBlockedUntil = default(int);
    /// <summary>
    /// feedbackBlockedUntil defaults to 0 and is left off the wire at 0, so a reader that sees no
    /// field 2 gets 0. The code itself gives this number no unit or range, so any meaning rests
    /// with the code that reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="feedbackBlockedUntil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feedbackBlockedUntil
    {
      get { return _feedbackBlockedUntil; }
      set { _feedbackBlockedUntil = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
