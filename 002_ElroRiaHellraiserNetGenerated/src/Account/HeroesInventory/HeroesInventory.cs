/*
 * Wire contract for the hero inventory: the list of heroes, an int cap and three formation slots
 * in one message. InitialData.Response carries it as its heroesInventory field, so it is decoded
 * whenever that response is.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroesInventoryData")]
  public class HeroesInventoryData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated field 1 with a getter only; decoding adds each hero to this list, which is empty
    /// but never null when the message has none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Hero> _heroes = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Hero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.Hero> heroes
    {
      get { return _heroes; }
    }
    private int _cap = default(int);
    /// <summary>
    /// Optional int with default 0, so a cap of 0 is not written and reads back the same as a
    /// missing cap.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cap
    {
      get { return _cap; }
      set { _cap = value; }
    }
    /// <summary>
    /// The three formations are separate optional fields 3 to 5, not a list, so each slot is null
    /// on its own when the server leaves it out and a fourth slot would need a new field number.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation _formation1 = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"formation1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation formation1
    {
      get { return _formation1; }
      set { _formation1 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation _formation2 = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"formation2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation formation2
    {
      get { return _formation2; }
      set { _formation2 = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation _formation3 = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"formation3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.HeroFormation formation3
    {
      get { return _formation3; }
      set { _formation3 = value; }
    }
    /// <summary>
    /// Holds fields this contract does not know, so protobuf-net can keep them through a decode and
    /// write them back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
