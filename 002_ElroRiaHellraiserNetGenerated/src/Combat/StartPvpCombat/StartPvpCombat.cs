/*
 * Request and reply for starting a PvP combat. The request names the opponent by a UUID message in
 * field 1. The reply returns a required error code plus an optional CombatData message, the same
 * shape as the adventure-mode start reply.
 */
namespace ElroRia.Hellraiser.Net.Generated.Combat.StartPvpCombat
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and left off the wire while null, so a request with no opponent set
    /// serializes to nothing.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.UUID _accountIdToAttack = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountIdToAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID accountIdToAttack
    {
      get { return _accountIdToAttack; }
      set { _accountIdToAttack = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Always on the wire, since IsRequired means field 1 is written even when it holds the enum's
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Stays null when the reply has no field 2, so code reading the combat must test for null
    /// first.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatData _combat = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatData combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
