/*
 * Defines the request and response message pairs for hero operations, one pair per namespace, each
 * serialized by protobuf-net through numbered ProtoMember fields. A sender fills a Request,
 * protobuf-net encodes it, and the peer answers with the Response of the same namespace. In every
 * Response, error is written even when it is zero. Scalar and nested fields that equal their
 * DefaultValue are left out of the output. Readers then fall back on the field initializers, so
 * each initializer must match its DefaultValue. List fields are read-only and are filled in place,
 * and each class keeps unknown fields in its own extension object.
 */
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.AssignUpgradePoints
{
  /// <summary>
  /// Only the field numbers 1 to 6 go on the wire. The contract name and the property order can
  /// change without effect, but renumbering a member breaks any peer that uses the old numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initializer and DefaultValue are both 0. protobuf-net skips a member equal to its
    /// DefaultValue, so heroId 0 writes no bytes and the reader keeps 0 from this initializer.
    /// Change both together or the two sides will disagree.
    /// </summary>
    private int _heroId = default(int);
    /// <summary>
    /// TwosComplement encodes the int as a plain varint. For example, heroId 5 costs one tag byte
    /// plus one value byte, while a negative value such as -1 is sign-extended to 64 bits and takes
    /// ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// hp, attack, defense and initiative (fields 2 to 5) follow the same default rule as heroId.
    /// Any of them set to 0 is omitted, so the receiver cannot tell an explicit 0 from a value
    /// never set.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _attack = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _defense = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defense
    {
      get { return _defense; }
      set { _defense = value; }
    }
    private int _initiative = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"initiative", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int initiative
    {
      get { return _initiative; }
      set { _initiative = value; }
    }
    /// <summary>
    /// Field 6 here. The same property name has a different number in each request (2 in
    /// CollectDoneHero, 3 in HeroCombination, 4 in HeroSwapItem), so numbers are scoped to one
    /// message and must not be copied across.
    /// </summary>
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    /// <summary>
    /// Starts null. When protobuf-net reads a field number this class does not declare, it stores
    /// the raw data here, so the field is written back if the same instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the buffer in the ref field when createIfMissing is
    /// true, and otherwise returns the current value, which may still be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only the outcome of the upgrade request, with no updated hero data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no initializer, so a new instance holds the enum value whose underlying number is
    /// 0.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// IsRequired = true with no DefaultValue makes protobuf-net write field 1 even for the value
    /// 0. This is the only member that is emitted regardless of its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.CollectDoneHero
{
  /// <summary>
  /// Identifies the target with a plain int id (field 1) rather than a nested HeroId message,
  /// followed by expectedHc1Compensation as field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id of 0 is omitted on the wire and read back as 0 from the initializer.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Adds an optional nested obtainedProducts message after the required error field.
  /// </summary>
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
    /// DataFormat.Default writes a message type as a length-prefixed nested message. A null value
    /// writes nothing, and a reader that finds no field 2 leaves this null, so callers must check
    /// it before use.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts
    {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroCombination
{
  /// <summary>
  /// Names two heroes as nested HeroId messages (fields 1 and 2) plus an int field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until set and omitted while null. Nothing in this class requires toCombine1 and
    /// toCombine2 to differ or to be non-null; any such rule lies with whoever handles the request.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _toCombine1 = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toCombine1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId toCombine1
    {
      get { return _toCombine1; }
      set { _toCombine1 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _toCombine2 = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"toCombine2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId toCombine2
    {
      get { return _toCombine2; }
      set { _toCombine2 = value; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same field numbers and types as the CollectDoneHero response, so the bytes of one
  /// parse as the other, yet they are distinct CLR types.
  /// </summary>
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
    /// Null when the sender set no products; it is read as null when field 2 is absent.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts
    {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEquipItems
{
  /// <summary>
  /// Carries only three fields, with no expectedHc1Compensation, unlike HeroSwapItem, whose
  /// otherwise identical fields 1 to 3 are followed by that value as field 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// An itemId of 0 is omitted and read back as 0, so an item id of 0 cannot be told apart from
    /// no item.
    /// </summary>
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// A slotIndex of 0 is omitted on the wire, so slot 0 and an unset slot produce identical
    /// bytes; the receiver gets 0 either way.
    /// </summary>
    private int _slotIndex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the error status of the equip call.
  /// </summary>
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEvolution
{
  /// <summary>
  /// Pairs one hero to keep (field 1) with a repeated list of heroes to sacrifice (field 2).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _toEvolute1 = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toEvolute1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId toEvolute1
    {
      get { return _toEvolute1; }
      set { _toEvolute1 = value; }
    }
    /// <summary>
    /// A read-only list exposed without a setter. protobuf-net adds each decoded HeroId into this
    /// existing list, so reading into an instance that already holds entries appends to them. Each
    /// element is written as its own field-2 entry in list order, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> _toSacrifice = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId>();
    [global::ProtoBuf.ProtoMember(2, Name=@"toSacrifice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> toSacrifice
    {
      get { return _toSacrifice; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Can return the resulting hero (field 2) and obtained products (field 3) alongside the error.
  /// </summary>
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
    /// Null unless the responder filled it. It is omitted when null and stays null on read if field
    /// 2 is missing.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts
    {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroFusion
{
  /// <summary>
  /// Uses the same field numbers and types as the HeroEvolution request, so the two are
  /// interchangeable on the wire and differ only in the property name of field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _toFuse = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toFuse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId toFuse
    {
      get { return _toFuse; }
      set { _toFuse = value; }
    }
    /// <summary>
    /// A separate list instance per Request object, filled in place on read. Three sacrificed
    /// heroes, for example, produce three field-2 entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> _toSacrifice = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId>();
    [global::ProtoBuf.ProtoMember(2, Name=@"toSacrifice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> toSacrifice
    {
      get { return _toSacrifice; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same layout as the HeroEvolution response: the error is always written, and hero and
  /// obtainedProducts are each present only when non-null.
  /// </summary>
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
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts
    {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.SellHero
{
  /// <summary>
  /// Contains only a repeated HeroId list, so an instance with no ids serializes to an empty body,
  /// apart from any kept extension fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Filled in place during deserialization, so reusing an instance for a second read keeps the
    /// earlier ids and adds the new ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> _heroIds = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.HeroId> heroIds
    {
      get { return _heroIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the error status for the sale.
  /// </summary>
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.SetHeroFormation
{
  /// <summary>
  /// Fields 1 and 2 pick the formation, and fields 3 to 7 carry up to five optional hero slots.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A formationIndex of 0 is omitted and read back as 0 from the initializer.
    /// </summary>
    private int _formationIndex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int formationIndex
    {
      get { return _formationIndex; }
      set { _formationIndex = value; }
    }
    /// <summary>
    /// The default here is fullBack rather than the enum's zero value. Because the initializer and
    /// DefaultValue agree, a sender with fullBack writes nothing and the reader restores fullBack.
    /// If only one of them is changed, an omitted field is read as a different formation.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType _formationType = global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType.fullBack)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType formationType
    {
      get { return _formationType; }
      set { _formationType = value; }
    }
    /// <summary>
    /// heroId1 to heroId5 use fields 3 to 7. A null slot is left out and read as null, and nothing
    /// in this class requires any slot to be filled or the ids to be distinct.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId1 = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId1
    {
      get { return _heroId1; }
      set { _heroId1 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId2 = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId2
    {
      get { return _heroId2; }
      set { _heroId2 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId3 = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroId3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId3
    {
      get { return _heroId3; }
      set { _heroId3 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId4 = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"heroId4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId4
    {
      get { return _heroId4; }
      set { _heroId4 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId5 = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"heroId5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId5
    {
      get { return _heroId5; }
      set { _heroId5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the error status for the formation change.
  /// </summary>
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem
{
  /// <summary>
  /// Matches the HeroEquipItems request for fields 1 to 3 and adds expectedHc1Compensation as field
  /// 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _slotIndex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    /// <summary>
    /// Field 4 here. A value of 0 is omitted and read back as 0.
    /// </summary>
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the error status for the swap.
  /// </summary>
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem
{
  /// <summary>
  /// slotIndex is field 2 here, not 3 as in the equip and swap requests, because there is no
  /// itemId; expectedHc1Compensation follows as field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.HeroId _heroId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.HeroId heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// A slotIndex of 0 is omitted, so unequipping slot 0 sends only the heroId field and any
    /// non-zero compensation value.
    /// </summary>
    private int _slotIndex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slotIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slotIndex
    {
      get { return _slotIndex; }
      set { _slotIndex = value; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Returns only the error status for the unequip call.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like every response in this group, this field is required, so even an error value of 0 is
    /// written as field 1.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
