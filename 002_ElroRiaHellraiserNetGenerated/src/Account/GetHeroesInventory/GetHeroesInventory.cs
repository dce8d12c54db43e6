/*
 * Asks for the heroes inventory with an empty Request and receives a Response that holds an error
 * code and a HeroesInventoryData message from the HeroesInventory namespace.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.GetHeroesInventory
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory.HeroesInventoryData _heroesData;
    /// <summary>
    /// The nested message is written as field 2, with a length prefix around its own encoding.
    /// Although the field is marked required, it starts null and nothing in this class fills it, so
    /// a caller or the deserialiser has to set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="heroesData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory.HeroesInventoryData heroesData
    {
      get { return _heroesData; }
      set { _heroesData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
