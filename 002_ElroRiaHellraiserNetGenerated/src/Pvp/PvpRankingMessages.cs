/*
 * Groups the PvP ranking message pairs under separate namespaces, each with an empty Request and a
 * Response that starts with a required error code at tag 1. Three responses share one shape: a
 * repeated list of PvPRankListRow at tag 2. The others return sub-division definitions, either as
 * a list or as a single nested message, or a status record of nine integer fields after the error
 * code. Every class is named Request or Response, so only the namespace tells them apart in code,
 * and protobuf-net treats each one as its own contract.
 */
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetAlliancePvPRanking
{
  /// <summary>
  /// An instance without extension data serializes to zero bytes. Deserializing any bytes into it
  /// keeps only unknown tags, and those go to the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Lazily created by the library call below when createIfMissing is true; it stays null for
    /// messages that never carried unknown tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Required, so the error code is written even at its zero value. As a varint, an enum value of
    /// 3 takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// There is no setter, so deserialization adds rows to this list. Reading a second payload into
    /// the same Response instance would leave the first set of rows in front of the new ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> _rows = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rows", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> rows
    {
      get { return _rows; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentDivisions
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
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
    /// Repeated message field: each definition is written as its own length-prefixed entry under
    /// tag 2, in list order, and is read back in that same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.SubDivisionDefinition> _subDivisionsDefinitions = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.SubDivisionDefinition>();
    [global::ProtoBuf.ProtoMember(2, Name=@"subDivisionsDefinitions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.SubDivisionDefinition> subDivisionsDefinitions
    {
      get { return _subDivisionsDefinitions; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentPvPStatus
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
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
    private int _subRankId = default(int);
    /// <summary>
    /// The nine integer status fields from here on share one rule: a zero value is not written and
    /// a missing tag leaves the initializer's zero, so 0 and absent are indistinguishable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"subRankId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int subRankId
    {
      get { return _subRankId; }
      set { _subRankId = value; }
    }
    private int _pvpRank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pvpRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpRank
    {
      get { return _pvpRank; }
      set { _pvpRank = value; }
    }
    private int _pvpRankChange = default(int);
    /// <summary>
    /// Without ZigZag mapping, TwosComplement encodes -1 as a ten-byte varint while +1 takes one
    /// byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pvpRankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpRankChange
    {
      get { return _pvpRankChange; }
      set { _pvpRankChange = value; }
    }
    private int _pvpRankingELO = default(int);
    /// <summary>
    /// Uses the same plain varint as the other integers; a value such as 1500 takes two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pvpRankingELO", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpRankingELO
    {
      get { return _pvpRankingELO; }
      set { _pvpRankingELO = value; }
    }
    private int _seasonTotalTimeS = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"seasonTotalTimeS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seasonTotalTimeS
    {
      get { return _seasonTotalTimeS; }
      set { _seasonTotalTimeS = value; }
    }
    private int _seasonTimeLeftS = default(int);
    /// <summary>
    /// Tags 6 and 7 are independent fields, so a reader that receives only one of them gets 0 for
    /// the other rather than an error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"seasonTimeLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seasonTimeLeftS
    {
      get { return _seasonTimeLeftS; }
      set { _seasonTimeLeftS = value; }
    }
    private int _preseasonTotalTimeS = default(int);
    /// <summary>
    /// Tags 8 and 9 form a second total and time-left pair. The class stores each value on its own
    /// and does not relate it to the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"preseasonTotalTimeS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int preseasonTotalTimeS
    {
      get { return _preseasonTotalTimeS; }
      set { _preseasonTotalTimeS = value; }
    }
    private int _preseasonTimeLeftS = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"preseasonTimeLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int preseasonTimeLeftS
    {
      get { return _preseasonTimeLeftS; }
      set { _preseasonTimeLeftS = value; }
    }
    private int _dailyResetTimeLeftS = default(int);
    /// <summary>
    /// Tag 10 is the highest tag in this Response, and any new field needs a tag not yet taken
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dailyResetTimeLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyResetTimeLeftS
    {
      get { return _dailyResetTimeLeftS; }
      set { _dailyResetTimeLeftS = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetMyRanking
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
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
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> _rows = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow>();
    /// <summary>
    /// Has the same PvPRankListRow list type as the alliance and top ranking responses, so code
    /// written against that row list applies to all three.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"rows", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> rows
    {
      get { return _rows; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Pvp.GetPvPTop
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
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
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> _rows = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow>();
    /// <summary>
    /// Tag 2 again carries the rows. An empty top list and a missing tag both decode to the empty
    /// list the initializer created.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"rows", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PvpCommon.PvPRankListRow> rows
    {
      get { return _rows; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace ElroRia.Hellraiser.Net.Generated.Pvp.NewPvPDivisionNotification
{
  /// <summary>
  /// Like the other requests in this file it declares nothing, so only extension data can travel in
  /// it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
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
    private global::ElroRia.Hellraiser.Net.Generated.PvpCommon.SubDivisionDefinition _newSubDivision = null;
    /// <summary>
    /// A single optional message instead of a list: null omits tag 2, and a reader keeps null when
    /// the tag is absent. Under protobuf merge rules, a tag that appears twice merges into the
    /// nested message rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newSubDivision", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.PvpCommon.SubDivisionDefinition newSubDivision
    {
      get { return _newSubDivision; }
      set { _newSubDivision = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds unknown tags for this Response so that they are re-emitted on the next serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
