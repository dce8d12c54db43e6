/*
 * Defines the shared shop data contracts. ShopItem pairs a string id with an optional nested
 * Currency message, and ShopCategory holds an integer id, an integer index and a list of item id
 * strings. Both are protobuf-net messages whose default-valued fields are left off the wire. Both
 * keep tags they do not declare in an extension store.
 */
namespace ElroRia.Hellraiser.Net.Generated.ShopCommon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopItem")]
  public class ShopItem : global::ProtoBuf.IExtensible
  {
    private string _itemId = "";
    /// <summary>
    /// An empty id is not written, and a missing tag leaves the initializer's empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Account.Currency _currency = null;
    /// <summary>
    /// Null omits tag 2. When a Currency is set, its own fields and their defaults decide what
    /// bytes are nested here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.Currency currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopCategory")]
  public class ShopCategory : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _index = default(int);
    /// <summary>
    /// index is a separate integer from id. Both are omitted at 0, so a category with index 0 sends
    /// no tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Repeated string field: each entry is written, including duplicates and empty strings. With
    /// no setter, deserialization appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _itemIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> itemIds
    {
      get { return _itemIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
