/*
 * Holds shared protobuf-net message types: PlayerProfile, a wide record of one player's standing
 * in which every field is optional, and AllianceCrest, which nests two ProtoColor messages for its
 * colours. PlayerProfile refers to AllianceCrest and to UUID messages, and a crest requires both
 * of its colours. A profile's crest is therefore written as a length-prefixed message that
 * contains two further length-prefixed messages. Fields left at their defaults are omitted, which
 * keeps a sparse profile small, and each type keeps unknown wire fields in its extension object.
 */
namespace ElroRia.Hellraiser.Net.Generated
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PlayerProfile")]
  public class PlayerProfile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every PlayerProfile field is optional and has a default, so a freshly constructed profile
    /// serialises to nothing; setting only level to 12 yields just the two bytes 0x20 0x0C.
    /// </summary>
    private int _command = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int command
    {
      get { return _command; }
      set { _command = value; }
    }
    /// <summary>
    /// UUID members start null, and null counts as the default, so an absent id is not written and
    /// a reader that sees none leaves the property null. Callers have to check for null before
    /// using these properties.
    /// </summary>
    private UUID _requestingAccountId = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="requestingAccountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UUID requestingAccountId
    {
      get { return _requestingAccountId; }
      set { _requestingAccountId = value; }
    }
    /// <summary>
    /// Strings default to empty and are skipped when empty, so after reading, a missing name and an
    /// empty name are both "".
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// xp is the only 64-bit field in the profile. Like the int fields it uses plain varint
    /// encoding, so a negative value takes ten bytes.
    /// </summary>
    private long _xp = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _infamyPoints = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="infamyPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int infamyPoints
    {
      get { return _infamyPoints; }
      set { _infamyPoints = value; }
    }
    private int _infamyRank = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="infamyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int infamyRank
    {
      get { return _infamyRank; }
      set { _infamyRank = value; }
    }
    private int _fightingPitPoints = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="fightingPitPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightingPitPoints
    {
      get { return _fightingPitPoints; }
      set { _fightingPitPoints = value; }
    }
    private int _fightingPitRank = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="fightingPitRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightingPitRank
    {
      get { return _fightingPitRank; }
      set { _fightingPitRank = value; }
    }
    /// <summary>
    /// Owned and total stars are stored as separate fields, and the type does not keep owned at or
    /// below total, so any such check belongs to the code that reads them.
    /// </summary>
    private int _adventureModeStageOwnedStars = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="adventureModeStageOwnedStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int adventureModeStageOwnedStars
    {
      get { return _adventureModeStageOwnedStars; }
      set { _adventureModeStageOwnedStars = value; }
    }
    private int _adventureModeStageTotalStars = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="adventureModeStageTotalStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int adventureModeStageTotalStars
    {
      get { return _adventureModeStageTotalStars; }
      set { _adventureModeStageTotalStars = value; }
    }
    private UUID _allianceId = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UUID allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private UUID _accountId = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UUID accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
    private string _allianceName = "";
    /// <summary>
    /// allianceName and allianceTag are independent strings; nothing here keeps them in step with
    /// allianceId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceTag = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private AllianceCrest _allianceCrest = null;
    /// <summary>
    /// From field 16 on, tags need two bytes: the crest at field 16 starts with 0x82 0x01, since
    /// (16 &lt;&lt; 3) | 2 is 130, while fields 1 to 15 fit in a single tag byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="allianceCrest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AllianceCrest allianceCrest
    {
      get { return _allianceCrest; }
      set { _allianceCrest = value; }
    }
    private int _playerAlliancePoints = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="playerAlliancePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerAlliancePoints
    {
      get { return _playerAlliancePoints; }
      set { _playerAlliancePoints = value; }
    }
    private int _lastSeasonAlliancePoints = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="lastSeasonAlliancePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSeasonAlliancePoints
    {
      get { return _lastSeasonAlliancePoints; }
      set { _lastSeasonAlliancePoints = value; }
    }
    private int _lastSeasonAllianceRank = default(int);
    /// <summary>
    /// Like the other ranks, lastSeasonAllianceRank is a plain int that defaults to 0, so a rank of
    /// 0 looks the same on the wire as no rank at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="lastSeasonAllianceRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSeasonAllianceRank
    {
      get { return _lastSeasonAllianceRank; }
      set { _lastSeasonAllianceRank = value; }
    }
    /// <summary>
    /// Fields whose numbers this contract does not declare, such as a field 20, are read into this
    /// extension object instead of being dropped, and are written back on the next serialisation.
    /// The object is created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Stores a colour as four required int channels, each written even when it is 0. The type
  /// enforces no range, so 255 is encoded as the varint bytes 0xFF 0x01 and a negative channel
  /// takes ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ProtoColor")]
  public class ProtoColor : global::ProtoBuf.IExtensible
  {
    private int _r;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="r", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int r
    {
      get { return _r; }
      set { _r = value; }
    }
    private int _g;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="g", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int g
    {
      get { return _g; }
      set { _g = value; }
    }
    private int _b;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int b
    {
      get { return _b; }
      set { _b = value; }
    }
    private int _a;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int a
    {
      get { return _a; }
      set { _a = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Describes a crest by an icon number and two required colour messages. Both colour properties
  /// start null and nothing in this class assigns them, so they have to be set before a crest is
  /// sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllianceCrest")]
  public class AllianceCrest : global::ProtoBuf.IExtensible
  {
    private int _icon;
    /// <summary>
    /// icon is a plain int rather than the AllianceCrestIcons enum, so any number can be stored and
    /// sent, not only the named ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private ProtoColor _backgroundColor;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="backgroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoColor backgroundColor
    {
      get { return _backgroundColor; }
      set { _backgroundColor = value; }
    }
    private ProtoColor _foregroundColor;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="foregroundColor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoColor foregroundColor
    {
      get { return _foregroundColor; }
      set { _foregroundColor = value; }
    }
    /// <summary>
    /// Named icon numbers for the icon field, which stays a plain int on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"AllianceCrestIcons")]
    public enum AllianceCrestIcons
    {
      /// <summary>
      /// The enum names a single value, 0, which is also the value icon holds on a newly
      /// constructed crest.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"Sadness", Value = 0)]
      Sadness = 0
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
