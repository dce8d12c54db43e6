/*
 * Describes adventure-mode content as a tree of nested messages. AdventureModeData lists
 * difficulties, each difficulty lists worlds, and each world holds its stages, completion rewards
 * and boss ID strings. Stages carry enemy IDs, scoring, cost, flags, optional first-time rewards
 * and challenges. Every scalar is optional, and protobuf-net leaves its zero, false or empty
 * default off the wire, so a default value and an absent one read back the same. Serializing
 * AdventureModeData writes the whole tree in one pass.
 */
namespace ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon
{
  /// <summary>
  /// The root message's only content is the difficulties list under tag 1. An instance with no
  /// difficulties encodes to zero bytes, apart from any kept unknown fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeData")]
  public class AdventureModeData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list instance is created once and never replaced. Merging a second payload into the same
    /// object appends to the list rather than replacing its entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeDifficulty> _difficulties = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeDifficulty>();
    [global::ProtoBuf.ProtoMember(1, Name=@"difficulties", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeDifficulty> difficulties
    {
      get { return _difficulties; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One difficulty level: an integer id under tag 1 plus the worlds that belong to it under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeDifficulty")]
  public class AdventureModeDifficulty : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id of 0 is the default and is not written, so a difficulty with id 0 and one whose id was
    /// never set look identical after a read.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorld> _worlds = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorld>();
    [global::ProtoBuf.ProtoMember(2, Name=@"worlds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorld> worlds
    {
      get { return _worlds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One world inside a difficulty, with its unlock threshold, stages, star-based completion
  /// rewards and boss ID strings under tags 1 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeWorld")]
  public class AdventureModeWorld : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The value is a plain int sent as a varint: 30 takes one byte and 300 takes two. A negative
    /// value takes ten, because TwosComplement does not zigzag-encode.
    /// </summary>
    private int _starsToUnlock = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starsToUnlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starsToUnlock
    {
      get { return _starsToUnlock; }
      set { _starsToUnlock = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeStage> _stages = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeStage>();
    [global::ProtoBuf.ProtoMember(3, Name=@"stages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeStage> stages
    {
      get { return _stages; }
    }
    /// <summary>
    /// Completion rewards are kept in a list separate from stages. Each entry pairs a star
    /// threshold with a collected flag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorldReward> _completionRewards = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorldReward>();
    [global::ProtoBuf.ProtoMember(4, Name=@"completionRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeWorldReward> completionRewards
    {
      get { return _completionRewards; }
    }
    /// <summary>
    /// Strings are stored as given, so nothing stops duplicates. An empty list adds nothing to the
    /// encoded world.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _bossesDefinitionIDs = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"bossesDefinitionIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> bossesDefinitionIDs
    {
      get { return _bossesDefinitionIDs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One stage, with tags 1 to 9 covering its enemies, scoring, cost, experience, boss and
  /// first-play state, optional first-time rewards and challenges.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeStage")]
  public class AdventureModeStage : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _enemiesDefinitionId = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// No IsPacked is set, so protobuf-net writes each enemy ID as its own tag-2 entry. For
    /// example, three IDs produce three tag/varint pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"enemiesDefinitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> enemiesDefinitionId
    {
      get { return _enemiesDefinitionId; }
    }
    /// <summary>
    /// Zero stars is the default and is left out. Any other rating, including a negative one, is
    /// written.
    /// </summary>
    private int _starRating = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"starRating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starRating
    {
      get { return _starRating; }
      set { _starRating = value; }
    }
    /// <summary>
    /// enterPrice and totalExp are independent ints with the same omit-when-zero rule. Nothing here
    /// ties one to the other or bounds them.
    /// </summary>
    private int _enterPrice = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enterPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enterPrice
    {
      get { return _enterPrice; }
      set { _enterPrice = value; }
    }
    private int _totalExp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalExp
    {
      get { return _totalExp; }
      set { _totalExp = value; }
    }
    /// <summary>
    /// A boolean goes out as its tag plus a single byte 1, and only when true. False is the default
    /// and produces no bytes.
    /// </summary>
    private bool _isBoss = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBoss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBoss
    {
      get { return _isBoss; }
      set { _isBoss = value; }
    }
    private bool _wasFirstPlayRewardCollected = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wasFirstPlayRewardCollected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wasFirstPlayRewardCollected
    {
      get { return _wasFirstPlayRewardCollected; }
      set { _wasFirstPlayRewardCollected = value; }
    }
    /// <summary>
    /// This nested message stays null unless set, and when null it is not written. Readers must
    /// check it for null before using it.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.PotentialProducts _firstTimeRewards = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"firstTimeRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.PotentialProducts firstTimeRewards
    {
      get { return _firstTimeRewards; }
      set { _firstTimeRewards = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallenge> _challenges = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallenge>();
    [global::ProtoBuf.ProtoMember(9, Name=@"challenges", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallenge> challenges
    {
      get { return _challenges; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One stage challenge: its kind, a text key, a count and a float time, all optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeChallenge")]
  public class AdventureModeChallenge : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initializer and DefaultValue both name defeatAllEnemies, so that kind is never written
    /// and an absent tag 1 decodes back to it. If the two ever differed, an omitted value would
    /// read back as a different kind.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType _type = global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.defeatAllEnemies;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType.defeatAllEnemies)]
    public global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The key is an optional string omitted when empty, so an empty key and a missing one read
    /// back alike.
    /// </summary>
    private string _lmtKey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lmtKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lmtKey
    {
      get { return _lmtKey; }
      set { _lmtKey = value; }
    }
    /// <summary>
    /// The count is a signed int. Zero is left out, and nothing in this class checks it against
    /// type.
    /// </summary>
    private int _amount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private float _time = default(float);
    /// <summary>
    /// FixedSize writes the float as four little-endian bytes. 0.0 is skipped as the default, so a
    /// time of 0 and a missing time are the same after a read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A world reward step: a star threshold and whether it has been collected. It carries no reward
  /// contents itself.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AdventureModeWorldReward")]
  public class AdventureModeWorldReward : global::ProtoBuf.IExtensible
  {
    private int _starsToComplete = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"starsToComplete", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starsToComplete
    {
      get { return _starsToComplete; }
      set { _starsToComplete = value; }
    }
    private bool _collected = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"collected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool collected
    {
      get { return _collected; }
      set { _collected = value; }
    }
    /// <summary>
    /// This holder keeps fields sent by a newer peer that this class has no member for.
    /// protobuf-net creates it on demand, so those fields survive until a later write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
