/*
 * Declares protobuf-net message pairs for four equipment operations, each in its own namespace so
 * every pair can reuse the class names Request and Response. Every Response starts with a required
 * error code at tag 1; the rest are optional scalars, nested messages that stay null when absent,
 * and getter-only lists that the deserializer fills in place. Three of the requests carry
 * expectedHc1Compensation at tag 2 beside the item id, and RankUpEquipmentItem adds a list of
 * EquipmentSacrifice messages. Tag numbers are the wire contract, so they must stay stable when
 * fields are renamed or reordered.
 */
namespace ElroRia.Hellraiser.Net.Generated.Equipment.SellEquipmentItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and exposed without a setter, so callers add ids to this list rather than replace
    /// it, and protobuf-net appends each decoded id into the same instance. No IsPacked is set, so
    /// every id is written with its own tag; an empty list writes nothing, and duplicates keep
    /// their order. Example: ids 7, 7, 12 yield three tag-1 entries and read back as the same
    /// three-element list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipmentItemId = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// TwosComplement encodes ids as plain varints: 12 takes one byte, but -1 takes ten, because
    /// the sign extends to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipmentItemId
    {
      get { return _equipmentItemId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so this class writes the code on every serialization, even when it holds the
    /// enum's zero member.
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
namespace ElroRia.Hellraiser.Net.Generated.Equipment.RankUpEquipmentItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional with default 0. An id of 0 is not put on the wire, and a message without tag 1
    /// reads back as 0, so 0 cannot be told apart from an absent id.
    /// </summary>
    private int _equipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentItemId
    {
      get { return _equipmentItemId; }
      set { _equipmentItemId = value; }
    }
    private int _expectedHc1Compensation = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expectedHc1Compensation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int expectedHc1Compensation
    {
      get { return _expectedHc1Compensation; }
      set { _expectedHc1Compensation = value; }
    }
    /// <summary>
    /// Each EquipmentSacrifice is written under tag 3 as a length-delimited nested message, one
    /// entry per element. The getter-only list is filled in place on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSacrifice> _sacrifices = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSacrifice>();
    [global::ProtoBuf.ProtoMember(3, Name=@"sacrifices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentSacrifice> sacrifices
    {
      get { return _sacrifices; }
    }
    /// <summary>
    /// Stores fields with undeclared tags so they survive deserializing and re-serializing. It is
    /// reachable only through the explicit IExtensible implementation below.
    /// </summary>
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
    /// Filled in place on read. An empty list writes no tag 2 entries, so a decoded Response with
    /// no abilities has an empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> _abilities = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility>();
    [global::ProtoBuf.ProtoMember(2, Name=@"abilities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> abilities
    {
      get { return _abilities; }
    }
    /// <summary>
    /// Defaults to null and is skipped while null. Readers must check it for null, because it stays
    /// unset when tag 3 is absent.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts _obtainedProducts = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.ObtainedProducts obtainedProducts
    {
      get { return _obtainedProducts; }
      set { _obtainedProducts = value; }
    }
    /// <summary>
    /// Tag 4 is separate from the request's equipmentItemId. A decoded 0 means the field was either
    /// absent or sent as 0, since the default is not written.
    /// </summary>
    private int _selectedEquipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectedEquipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int selectedEquipmentItemId
    {
      get { return _selectedEquipmentItemId; }
      set { _selectedEquipmentItemId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Equipment.IdentifyEquipmentItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same tag layout as tags 1 and 2 of RankUpEquipmentItem.Request, but without a sacrifice
    /// list.
    /// </summary>
    private int _equipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentItemId
    {
      get { return _equipmentItemId; }
      set { _equipmentItemId = value; }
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
    /// Unlike the RankUp response, this one carries only the error code and the abilities, with no
    /// nested products message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> _abilities = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility>();
    [global::ProtoBuf.ProtoMember(2, Name=@"abilities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> abilities
    {
      get { return _abilities; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Equipment.LevelUpEquipmentItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same two-field layout as IdentifyEquipmentItem.Request. The two classes are distinct types,
    /// so one cannot be passed where the other is expected.
    /// </summary>
    private int _equipmentItemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipmentItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentItemId
    {
      get { return _equipmentItemId; }
      set { _equipmentItemId = value; }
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
    /// Zero is the default and is left off the wire, so a decoded newLevel of 0 also covers a
    /// response that carried no level.
    /// </summary>
    private int _newLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newLevel
    {
      get { return _newLevel; }
      set { _newLevel = value; }
    }
    /// <summary>
    /// Optional nested message at tag 3, left null when absent, as in RankUpEquipmentItem.Response.
    /// </summary>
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
