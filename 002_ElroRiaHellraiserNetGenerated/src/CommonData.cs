/*
 * Shared protocol-buffer contracts, serialized with protobuf-net, that other messages such as the
 * combat ones refer to. They cover identifiers (UUID, HeroId), a string key-value pair, rewards in
 * obtained and potential form, a hero record with stats and equipment slots, a pending hero, and
 * equipment items with their abilities. Every class is a plain data holder whose properties read
 * and write a backing field, and each implements IExtensible so undeclared fields are retained.
 * Messages nest by reference: Hero holds a HeroId and EquipmentSlot entries, EquipmentItem holds
 * EquipmentAbility entries, and ObtainedProduct can hold a Hero, PendingHero or EquipmentItem.
 */
namespace ElroRia.Hellraiser.Net.Generated
{
  /// <summary>
  /// Splits a 128-bit identifier into two 64-bit signed halves in fields 1 and 2. Each half
  /// defaults to 0 and is omitted when 0. A UUID reference that is null in a parent is still
  /// distinct from a UUID object that is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UUID")]
  public class UUID : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Encoded as a TwosComplement varint. Any half with its top bit set is negative as a long and
    /// takes ten bytes, while a small positive half such as 5 takes one byte.
    /// </summary>
    private long _mostSigBits = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mostSigBits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long mostSigBits
    {
      get { return _mostSigBits; }
      set { _mostSigBits = value; }
    }
    private long _leastSigBits = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leastSigBits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leastSigBits
    {
      get { return _leastSigBits; }
      set { _leastSigBits = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The interface is implemented explicitly, so this method is reachable only through an
    /// IExtensible reference. The same lazily created extension store pattern repeats in every
    /// class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// String pair in which both members start as the empty string. An empty key or value equals the
  /// DefaultValue, so it is not written and reads back as empty. Nothing in the type requires keys
  /// to be unique.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Property")]
  public class Property : global::ProtoBuf.IExtensible
  {
    private string _key = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    private string _value = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      // Inside this setter, the name value is the implicit setter parameter, which shadows the
      // property of the same name. The assignment therefore stores the incoming string in the
      // backing field.
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wrapper whose only content is a repeated field, so a whole list of rewards travels as one
  /// message. The list is read-only and filled by appending during deserialization, and an empty
  /// list produces an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObtainedProducts")]
  public class ObtainedProducts : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProduct> _obtainedProducts = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProduct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.ObtainedProduct> obtainedProducts
    {
      get { return _obtainedProducts; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One granted reward. The shape allows any mix of amount, currency, energy type, the two flags
  /// and the three nested objects. Nothing here limits an entry to one kind, so readers must check
  /// which members are set, and unset nested objects remain null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObtainedProduct")]
  public class ObtainedProduct : global::ProtoBuf.IExtensible
  {
    private int _amount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private int _currencyId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currencyId
    {
      get { return _currencyId; }
      set { _currencyId = value; }
    }
    /// <summary>
    /// NO_ENERGYTYPE is both the initial value and the DefaultValue, so that member is never
    /// written and an absent field 3 reads as it.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.EnergyType _energyType = global::ElroRia.Hellraiser.Net.Generated.EnergyType.NO_ENERGYTYPE;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.EnergyType.NO_ENERGYTYPE)]
    public global::ElroRia.Hellraiser.Net.Generated.EnergyType energyType
    {
      get { return _energyType; }
      set { _energyType = value; }
    }
    /// <summary>
    /// Bools use a one-byte varint. false equals the default and is skipped, so only true flags
    /// appear on the wire.
    /// </summary>
    private bool _isPlayerXp = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isPlayerXp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isPlayerXp
    {
      get { return _isPlayerXp; }
      set { _isPlayerXp = value; }
    }
    private bool _isAlliancePoints = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isAlliancePoints", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAlliancePoints
    {
      get { return _isAlliancePoints; }
      set { _isAlliancePoints = value; }
    }
    /// <summary>
    /// Holds a whole Hero object rather than a HeroId, so the reward carries the full record,
    /// including stats and equipment slots, when set.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.PendingHero _pendingHero = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pendingHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.PendingHero pendingHero
    {
      get { return _pendingHero; }
      set { _pendingHero = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.EquipmentItem _equipmentItem = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"equipmentItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.EquipmentItem equipmentItem
    {
      get { return _equipmentItem; }
      set { _equipmentItem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Counterpart of ObtainedProducts for PotentialProduct entries, using the same read-only
  /// repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PotentialProducts")]
  public class PotentialProducts : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PotentialProduct> _potentialProducts = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PotentialProduct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"potentialProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PotentialProduct> potentialProducts
    {
      get { return _potentialProducts; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Describes a reward by definition ids and flags instead of the nested Hero or EquipmentItem
  /// objects that ObtainedProduct carries, and it has no amount. Its field numbers also differ from
  /// ObtainedProduct's: isPlayerXp is field 1 here and field 4 there, so one message cannot be
  /// parsed as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PotentialProduct")]
  public class PotentialProduct : global::ProtoBuf.IExtensible
  {
    private bool _isPlayerXp = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isPlayerXp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isPlayerXp
    {
      get { return _isPlayerXp; }
      set { _isPlayerXp = value; }
    }
    private bool _isEnergy = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isEnergy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isEnergy
    {
      get { return _isEnergy; }
      set { _isEnergy = value; }
    }
    /// <summary>
    /// 0 is the default and is omitted, so an id of 0 and an unset id read back the same.
    /// </summary>
    private int _actorDefinitionId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actorDefinitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int actorDefinitionId
    {
      get { return _actorDefinitionId; }
      set { _actorDefinitionId = value; }
    }
    private int _currencyId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currencyId
    {
      get { return _currencyId; }
      set { _currencyId = value; }
    }
    private int _equipmentDefinitionId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipmentDefinitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentDefinitionId
    {
      get { return _equipmentDefinitionId; }
      set { _equipmentDefinitionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single int in its own message so parents can hold it as a nested field. A null HeroId
  /// in a parent writes nothing. A present HeroId with id 0 still writes an empty nested message,
  /// so the receiver sees a non-null object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroId")]
  public class HeroId : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Full hero record: identity, progression counters, combat stats and equipment slots, with every
  /// scalar defaulting to zero. The stat names match CombatEnemy, but the numbers do not (hp is
  /// field 9 here and field 4 there), so the two are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Hero")]
  public class Hero : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A nested HeroId, unlike the plain int id used by PendingHero and EquipmentItem. It is null
    /// when unset and not written then.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _id = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _definitionId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"definitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int definitionId
    {
      get { return _definitionId; }
      set { _definitionId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _fusionPoints = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fusionPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fusionPoints
    {
      get { return _fusionPoints; }
      set { _fusionPoints = value; }
    }
    private int _fusionProgress = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fusionProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fusionProgress
    {
      get { return _fusionProgress; }
      set { _fusionProgress = value; }
    }
    private int _transcendence = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"transcendence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transcendence
    {
      get { return _transcendence; }
      set { _transcendence = value; }
    }
    private int _transcendenceProgress = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"transcendenceProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transcendenceProgress
    {
      get { return _transcendenceProgress; }
      set { _transcendenceProgress = value; }
    }
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _attack = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _defense = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defense
    {
      get { return _defense; }
      set { _defense = value; }
    }
    private int _initiative = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"initiative", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int initiative
    {
      get { return _initiative; }
      set { _initiative = value; }
    }
    /// <summary>
    /// Each slot carries only an item id and a slot type, not an EquipmentItem object. The list is
    /// read-only and appended to on deserialization, like the other repeated fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSlot> _equipmentSlots = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSlot>();
    [global::ProtoBuf.ProtoMember(13, Name=@"equipmentSlots", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSlot> equipmentSlots
    {
      get { return _equipmentSlots; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Hero entry with a plain int id, a star count and a float seconds value. It is separate from
  /// Hero and has none of its stats or slots.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PendingHero")]
  public class PendingHero : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _stars = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    /// <summary>
    /// FixedSize stores the float as four little-endian bytes whatever its magnitude, so 0.5 and
    /// 3600.25 cost the same. A value of 0 is still omitted because it equals the default.
    /// </summary>
    private float _remainingSeconds = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainingSeconds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float remainingSeconds
    {
      get { return _remainingSeconds; }
      set { _remainingSeconds = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Equipment entry keyed by an int id, with a definition id, a level and a repeated list of
  /// abilities. The same type appears in CombatEnemy.equipmentItems and
  /// ObtainedProduct.equipmentItem.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentItem")]
  public class EquipmentItem : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _definitionId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"definitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int definitionId
    {
      get { return _definitionId; }
      set { _definitionId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> _abilities = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility>();
    [global::ProtoBuf.ProtoMember(4, Name=@"abilities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> abilities
    {
      get { return _abilities; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// currentlevel and maxlevel are independent ints, and nothing here keeps currentlevel at or
  /// below maxlevel. Both default to 0 and are omitted when 0. The two bools are independent too,
  /// so any of the four unlocked and visible combinations can be sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentAbility")]
  public class EquipmentAbility : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _definitionId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"definitionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int definitionId
    {
      get { return _definitionId; }
      set { _definitionId = value; }
    }
    private int _currentlevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentlevel
    {
      get { return _currentlevel; }
      set { _currentlevel = value; }
    }
    private int _maxlevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxlevel
    {
      get { return _maxlevel; }
      set { _maxlevel = value; }
    }
    private bool _isUnlocked = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isUnlocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isUnlocked
    {
      get { return _isUnlocked; }
      set { _isUnlocked = value; }
    }
    private bool _isVisible = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isVisible", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isVisible
    {
      get { return _isVisible; }
      set { _isVisible = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Refers to an item only by its int id, plus a flag. A false flag and an id of 0 are both
  /// omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSacrifice")]
  public class EquipmentSacrifice : global::ProtoBuf.IExtensible
  {
    private int _equipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentItemId
    {
      get { return _equipmentItemId; }
      set { _equipmentItemId = value; }
    }
    private bool _isDisabled = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isDisabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDisabled
    {
      get { return _isDisabled; }
      set { _isDisabled = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an item id with a slot type. The none member of EquipmentSlotType is both the initial
  /// value and the DefaultValue, so it is never written. An id of 0 is likewise omitted, so a slot
  /// with id 0 and type none serializes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentSlot")]
  public class EquipmentSlot : global::ProtoBuf.IExtensible
  {
    private int _equipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentItemId
    {
      get { return _equipmentItemId; }
      set { _equipmentItemId = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.EquipmentSlotType _equipmentSlotType = global::ElroRia.Hellraiser.Net.Generated.EquipmentSlotType.none;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipmentSlotType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.EquipmentSlotType.none)]
    public global::ElroRia.Hellraiser.Net.Generated.EquipmentSlotType equipmentSlotType
    {
      get { return _equipmentSlotType; }
      set { _equipmentSlotType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
