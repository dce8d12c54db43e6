/*
 * Defines the messages for sending one chat text. Request carries the text as an optional string
 * under tag 1. Response returns a required error code and an optional AllianceChatEntry under tag
 * 2.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.AllianceChatMessage
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private string _text = "";
    /// <summary>
    /// Protobuf strings are UTF-8 on the wire, so the encoded length counts bytes, not chars. An
    /// empty text is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// The error code is sent even when it holds the enum's zero value, because it is marked
    /// required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatEntry _chatEntry = null;
    /// <summary>
    /// The entry is written as a nested length-delimited message only when non-null. After reading,
    /// it is null if the sender left tag 2 out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatEntry chatEntry
    {
      get { return _chatEntry; }
      set { _chatEntry = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
