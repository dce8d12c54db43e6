/*
 * Carries an equipment inventory as one protobuf-net message. The items list is filled in place on
 * read and written as one field-1 entry per item, followed by an int cap as field 2.
 */
namespace ElroRia.Hellraiser.Net.Generated.Inventory
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentInventoryData")]
  public class EquipmentInventoryData : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem> _items = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.EquipmentItem> items
    {
      get { return _items; }
    }
    /// <summary>
    /// A cap of 0 equals its DefaultValue and is omitted, so a reader cannot tell a zero cap from a
    /// missing one.
    /// </summary>
    private int _cap = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cap
    {
      get { return _cap; }
      set { _cap = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
