/*
 * Protocol-buffer message contracts, serialized with protobuf-net, describe a battle setup. A
 * CombatData carries an identifier, a seed and an ordered list of waves. Each wave is an
 * EnemyFormation with a layout value and up to five CombatEnemy slots, and HeroFormation gives the
 * player side the same shape using the shared Hero type. XpState pairs a hero identifier with a
 * level and an xp count. The classes hold no logic: each property reads or writes its backing
 * field, and the ProtoMember numbers, not the property names, identify fields on the wire.
 */
namespace ElroRia.Hellraiser.Net.Generated.CombatCommon
{
  /// <summary>
  /// Flat stat block for one enemy. All seven scalars default to zero, and protobuf-net skips
  /// writing a member whose value equals its DefaultValue. So an enemy with level 0 sends no bytes
  /// for field 2, and the reader cannot tell 0 from absent, since both read back as 0. Renaming a
  /// property is harmless on the wire, but changing a ProtoMember number breaks reading of data
  /// written with the old number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatEnemy")]
  public class CombatEnemy : global::ProtoBuf.IExtensible
  {
    private int _definitionId = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint. Small non-negative values such as 42 take one byte,
    /// but any negative value is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"definitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int definitionId
    {
      get { return _definitionId; }
      set { _definitionId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _transcendence = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"transcendence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transcendence
    {
      get { return _transcendence; }
      set { _transcendence = value; }
    }
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _attack = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _defense = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defense
    {
      get { return _defense; }
      set { _defense = value; }
    }
    private int _initiative = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"initiative", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int initiative
    {
      get { return _initiative; }
      set { _initiative = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so deserialization appends decoded entries to
    /// this instance, and callers change its contents with Add or Clear instead of replacing it.
    /// Reading into an object that already holds items keeps those items and adds the new ones
    /// after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem> _equipmentItems = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem>();
    [global::ProtoBuf.ProtoMember(8, Name=@"equipmentItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem> equipmentItems
    {
      get { return _equipmentItems; }
    }
    /// <summary>
    /// Stores fields whose numbers this contract does not declare, so data carrying extra fields
    /// survives a read-then-write cycle. The library creates the store only when asked with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root of a battle description. combatId is a nested UUID message that starts as null and is not
  /// written while null, so a receiver that gets no field 1 also sees null and must check before
  /// reading the halves.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatData")]
  public class CombatData : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _combatId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combatId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID combatId
    {
      get { return _combatId; }
      set { _combatId = value; }
    }
    /// <summary>
    /// A seed of 0 equals the default and is omitted, but an absent field also reads back as 0, so
    /// sender and receiver still hold the same seed.
    /// </summary>
    private int _randomSeed = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int randomSeed
    {
      get { return _randomSeed; }
      set { _randomSeed = value; }
    }
    /// <summary>
    /// Repeated field 3, and protobuf keeps entry order, so waves[0] on the sender is waves[0] on
    /// the receiver. An empty list writes nothing and reads back as an empty, non-null list,
    /// because the field initializer runs when the object is constructed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CombatCommon.EnemyFormation> _waves = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CombatCommon.EnemyFormation>();
    [global::ProtoBuf.ProtoMember(3, Name=@"waves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.CombatCommon.EnemyFormation> waves
    {
      get { return _waves; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One wave: a layout value, an xp amount and five enemy slots. The slots are stored as separate
  /// fields 3 through 7 instead of a repeated list, so each slot's position is carried by its field
  /// number. An empty slot is null, is not written, and reads back as null, so slot 2 can be filled
  /// while slot 1 stays empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnemyFormation")]
  public class EnemyFormation : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// FormationType has no zero member, so the field is set to fullBack (1) instead of being left
    /// at the enum's zero default. Because the DefaultValue is also fullBack, that value is never
    /// written, and an absent field 1 reads as fullBack.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType _formationType = global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType formationType
    {
      get { return _formationType; }
      set { _formationType = value; }
    }
    /// <summary>
    /// Follows the same zero-default rule as the stats: 0 is omitted and a negative amount costs
    /// ten bytes as a varint.
    /// </summary>
    private int _actorXp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actorXp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int actorXp
    {
      get { return _actorXp; }
      set { _actorXp = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _enemy1 = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enemy1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy enemy1
    {
      get { return _enemy1; }
      set { _enemy1 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _enemy2 = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enemy2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy enemy2
    {
      get { return _enemy2; }
      set { _enemy2 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _enemy3 = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"enemy3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy enemy3
    {
      get { return _enemy3; }
      set { _enemy3 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _enemy4 = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"enemy4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy enemy4
    {
      get { return _enemy4; }
      set { _enemy4 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _enemy5 = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"enemy5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy enemy5
    {
      get { return _enemy5; }
      set { _enemy5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same five-slot layout as EnemyFormation, but with shared Hero messages in fields 2
  /// through 6 and no xp field. Field 2 is an int there and a nested message here, so the two types
  /// look alike but cannot be read as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFormation")]
  public class HeroFormation : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType _formationType = global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType formationType
    {
      get { return _formationType; }
      set { _formationType = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero1 = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero1
    {
      get { return _hero1; }
      set { _hero1 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero2 = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero2
    {
      get { return _hero2; }
      set { _hero2 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero3 = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero3
    {
      get { return _hero3; }
      set { _hero3 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero4 = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hero4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero4
    {
      get { return _hero4; }
      set { _hero4 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero5 = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hero5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero5
    {
      get { return _hero5; }
      set { _hero5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Level and xp snapshot for one hero, keyed by a nested HeroId message rather than a bare int.
  /// heroId stays null until it is set and is skipped on the wire while null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"XpState")]
  public class XpState : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Numbered 1 to 4 with no zero member, which is why formation fields of this type are
  /// initialised explicitly to fullBack.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"FormationType")]
  public enum FormationType
  {
    [global::ProtoBuf.ProtoEnum(Name = @"fullBack", Value = 1)]
    fullBack = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"balancedBack", Value = 2)]
    balancedBack = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"balancedFront", Value = 3)]
    balancedFront = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"fullFront", Value = 4)]
    fullFront = 4
  }
  
  /// <summary>
  /// Zero means neither control is active. BOTH is 3, numerically AUTO_SKILL (1) plus DOUBLE_SPEED
  /// (2). The enum has no Flags attribute, so each of the four values is declared as its own named
  /// member.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"TrackingPlayerControlState")]
  public enum TrackingPlayerControlState
  {
    [global::ProtoBuf.ProtoEnum(Name = @"TRACKING_CONTROLLED_NEITHER", Value = 0)]
    TRACKING_CONTROLLED_NEITHER = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"TRACKING_CONTROLLED_AUTO_SKILL", Value = 1)]
    TRACKING_CONTROLLED_AUTO_SKILL = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"TRACKING_CONTROLLED_DOUBLE_SPEED", Value = 2)]
    TRACKING_CONTROLLED_DOUBLE_SPEED = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"TRACKING_CONTROLLED_BOTH", Value = 3)]
    TRACKING_CONTROLLED_BOTH = 3
  }
  
}
