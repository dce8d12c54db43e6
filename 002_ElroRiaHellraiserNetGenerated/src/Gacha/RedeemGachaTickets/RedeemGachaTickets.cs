/*
 * Declares the protobuf-net request and response for redeeming gacha tickets. The request names an
 * item id and an expectedHc1Compensation. The response returns a required error code plus an
 * optional Hero and two optional Currency messages, usedHC and usedItemCurrency. Nested messages
 * default to null and are not written while null, so a receiver must handle each of the three
 * being absent.
 */
namespace ElroRia.Hellraiser.Net.Generated.Gacha.RedeemGachaTickets
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// Optional. A value of 0 is not written, and an absent tag 2 reads back as 0, so the receiver
    /// cannot tell 0 from missing.
    /// </summary>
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
    private global::ElroRia.Hellraiser.Net.Generated.Hero _hero = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Hero hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    /// <summary>
    /// usedHC and usedItemCurrency share the Currency type from the Account namespace but sit on
    /// separate tags 3 and 4. Each decodes on its own, so either may be null while the other is
    /// set.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.Account.Currency _usedHC = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedHC", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.Currency usedHC
    {
      get { return _usedHC; }
      set { _usedHC = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Account.Currency _usedItemCurrency = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"usedItemCurrency", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.Currency usedItemCurrency
    {
      get { return _usedItemCurrency; }
      set { _usedItemCurrency = value; }
    }
    /// <summary>
    /// Keeps unknown tagged fields so a re-serialized Response still carries them. It is created
    /// lazily through the explicit IExtensible method.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
