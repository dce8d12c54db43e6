/*
 * Describes one leaderboard row as a protobuf-net contract: an account identifier, a display name
 * and two integers, each under a fixed wire tag from 1 to 4. Fields left at their default value
 * (null, empty string or zero) are not written. A reader that gets no tag for a field keeps the
 * field initializer's value. Tags that the class does not declare are kept in the extension store,
 * so they are written out again on re-serialization.
 */
namespace ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeaderBoardEntry")]
  public class LeaderBoardEntry : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null leaves tag 1 off the wire, so the nested UUID message is written only when one has been
    /// set.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.UUID _accountId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _rank = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint: a rank of 5 costs one byte, a negative rank costs ten,
    /// and a rank of 0 is skipped because it equals the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _scoreValue = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"scoreValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scoreValue
    {
      get { return _scoreValue; }
      set { _scoreValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
