/*
 * Defines the protobuf-net wire contracts for alliance operations. Each namespace pairs a Request
 * with a Response that carries a required error code plus optional payloads. Fields are identified
 * on the wire by their ProtoMember tag numbers, not by names, so a tag must not be renumbered or
 * reused once peers depend on it. Optional members are skipped on write when they equal their
 * DefaultValue, and read back as the field initializer when absent, so the two must agree. Several
 * responses nest shared AllianceCommon types, and JoinAlliance embeds a whole GetMyAllianceInfo
 * response.
 */
namespace ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceInfo {
  
  
  /// <summary>
  /// The contract name is Request in every namespace here. The protobuf wire format carries no type
  /// name, so the receiver has to know from context which message pair it is decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as null, matching the DefaultValue below. A Request built without an id therefore
    /// serializes with no field 1, and a received message lacking field 1 leaves this null.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.UUID _allianceId = null;
    /// <summary>
    /// Tag 1 is optional here, unlike the allianceId of GetAllianceMembers and JoinAlliance, which
    /// is marked required. DataFormat.Default encodes the UUID as a length-prefixed nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    /// <summary>
    /// Holds fields that protobuf-net read but this class does not declare. It stays null until
    /// something is stored or GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reached only through an IExtensible reference.
    /// Extensible.GetExtensionObject creates the buffer on demand when createIfMissing is true;
    /// otherwise it returns the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    /// <summary>
    /// No initializer, so a new Response holds the enum's zero value until error is assigned.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData _allianceInfo = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// IsRequired makes protobuf-net write the error on every serialization, even when it equals
    /// the enum's zero value. TwosComplement encodes it as a plain varint, where a negative value
    /// would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Optional payload. A null allianceInfo is left out of the stream, and a Response read without
    /// field 2 keeps the null initializer, so readers have to allow for null here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData allianceInfo {
      get { return _allianceInfo; }
      set { _allianceInfo = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceMembers {
  
  
  /// <summary>
  /// Same contract name as GetAllianceInfo.Request, but with a different field rule: here
  /// allianceId is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// No initializer, so the id stays null until set.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.UUID _allianceId;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Required tag 1, so unlike the optional id of GetAllianceInfo it is not dropped by a
    /// default-value check when written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.UUID allianceId {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Initialized to null to agree with the DefaultValue on allianceMembers. Changing one without
    /// the other would make an omitted field read back differently from how it was skipped.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults _allianceMembers = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Tag 2 carries the member list as a nested AllianceMemberResults message.
    /// GetMyAllianceInfo.Response uses the same type under tag 5, so the tag depends on the
    /// message, not on the type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults allianceMembers {
      get { return _allianceMembers; }
      set { _allianceMembers = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo {
  
  
  /// <summary>
  /// Carries no fields, only the extension hook, so its serialized form is empty unless extension
  /// data was stored.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Used on its own as a reply and also nested as field 2 of JoinAlliance.Response. Adding,
  /// removing or renumbering members here therefore also alters that message's encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// 0 is both the initializer and the DefaultValue, so a roleId of 0 is not written and an
    /// absent tag 2 reads back as 0. The receiver cannot tell the two cases apart.
    /// </summary>
    private int _roleId = default(int);
    /// <summary>
    /// Starts at none, matching the DefaultValue on status. None is therefore omitted on write and
    /// restored when tag 3 is missing.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberStatus _status = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberStatus.none;
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData _allianceInfo = null;
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults _allianceMembers = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// The enum is sent as a varint under tag 3; TwosComplement is the same encoding protobuf-net
    /// uses for int32 values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberStatus.none)]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberStatus status {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Tags 4 and 5 reuse the nested types from GetAllianceInfo and GetAllianceMembers, so this one
    /// response can carry both the alliance data and its member list. Either stays null when not
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"allianceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData allianceInfo {
      get { return _allianceInfo; }
      set { _allianceInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"allianceMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMemberResults allianceMembers {
      get { return _allianceMembers; }
      set { _allianceMembers = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.GetPendingAllianceApplications {
  
  
  /// <summary>
  /// Field-less like GetMyAllianceInfo.Request; only the extension hook is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Null unless assigned, so a Response decoded without tag 2 arrives with no applications
    /// object at all, not an empty one.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplications _applications = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// The nested AllianceApplications goes under tag 2, length-prefixed, because
    /// DataFormat.Default is used for message-typed members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applications", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplications))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplications applications {
      get { return _applications; }
      set { _applications = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.GetRecommendedAlliances {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The empty string is both the initializer and the DefaultValue. An empty language is
    /// therefore omitted on write, and a request without tag 1 reads back as "" rather than null.
    /// </summary>
    private string _language = "";
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string language {
      get { return _language; }
      set { _language = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Same AllianceSearchResults type that SerchForAlliance.Response carries as searchResults. The
    /// C# names differ, but both sit under wire tag 2.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults _alliances = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"alliances", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults alliances {
      get { return _alliances; }
      set { _alliances = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.JoinAlliance {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.UUID _allianceId;
    private bool _isFromSearchList;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Required UUID sent as a nested message under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.UUID allianceId {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    /// <summary>
    /// Required bool encoded as a varint 0 or 1. Because it is required, false is sent rather than
    /// skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isFromSearchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFromSearchList {
      get { return _isFromSearchList; }
      set { _isFromSearchList = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Embeds a complete GetMyAllianceInfo.Response, which has its own required error field, inside
    /// this response. The outer and inner error values are separate fields and can differ.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo.Response _myAlliance = null;
    /// <summary>
    /// Chat history as a nested AllianceChatMessages message under tag 3; null when not included.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatMessages _allianceChatMessages = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo.Response))]
    public ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo.Response myAlliance {
      get { return _myAlliance; }
      set { _myAlliance = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"allianceChatMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatMessages))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatMessages allianceChatMessages {
      get { return _allianceChatMessages; }
      set { _allianceChatMessages = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.KickAllianceMember {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Identifies the member to remove by player UUID alone; no alliance id is part of this
    /// request.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.UUID _playerId;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.UUID playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// The reply holds only the required error code, with no payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.LeaveAlliance {
  
  
  /// <summary>
  /// Empty request like GetMyAllianceInfo.Request; it serializes to no bytes apart from any
  /// extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Error-only reply, the same shape as KickAllianceMember.Response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.ResolveAllianceApplication {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.UUID _playerId;
    /// <summary>
    /// Required bool under tag 2, written even when false.
    /// </summary>
    private bool _accepted;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Player UUID under required tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.UUID playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool accepted {
      get { return _accepted; }
      set { _accepted = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Null initializer matching its DefaultValue, so a Response without tag 2 leaves newMember
    /// null.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember _newMember = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Nested AllianceMember under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember newMember {
      get { return _newMember; }
      set { _newMember = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.SerchForAlliance {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// No initializer, so searchString is null on a fresh Request until assigned.
    /// </summary>
    private string _searchString;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Required string under tag 1, encoded as length-prefixed UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"searchString", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string searchString {
      get { return _searchString; }
      set { _searchString = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Results go under tag 2 and stay null when not sent.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults _searchResults = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"searchResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults))]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults searchResults {
      get { return _searchResults; }
      set { _searchResults = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}

namespace ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings {
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The only required member of this request, so it is written on every serialization while the
    /// settings after it are optional.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.UUID _allianceId;
    /// <summary>
    /// The empty string matches the DefaultValue on name, so an empty name is left off the wire and
    /// an absent tag 2 comes back as "". The same holds for description and language.
    /// </summary>
    private string _name = "";
    private string _description = "";
    /// <summary>
    /// 0 matches DefaultValue(default(int)), so a requiredInfamy of 0 is skipped on write and
    /// restored as 0 when tag 4 is missing.
    /// </summary>
    private int _requiredInfamy = default(int);
    private string _language = "";
    /// <summary>
    /// Starts at open to agree with the DefaultValue on accessType, so open is not written and an
    /// absent tag 6 reads back as open.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType _accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ElroRia.Hellraiser.Net.Generated.UUID allianceId {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    /// <summary>
    /// The settings tags run 2 to 6, after the required id at tag 1. AllianceUpdateInfoErrorDetails
    /// covers the same settings but numbers them 1 to 5, so the two schemes are offset by one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description {
      get { return _description; }
      set { _description = value; }
    }
    /// <summary>
    /// Sent as a varint; TwosComplement means a negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"requiredInfamy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int requiredInfamy {
      get { return _requiredInfamy; }
      set { _requiredInfamy = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string language {
      get { return _language; }
      set { _language = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"accessType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open)]
    public ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType accessType {
      get { return _accessType; }
      set { _accessType = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible {
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    /// <summary>
    /// Per-setting error report, null unless assigned. Its type is the
    /// AllianceUpdateInfoErrorDetails class declared below in this namespace.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings.AllianceUpdateInfoErrorDetails _details = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes error {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"details", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings.AllianceUpdateInfoErrorDetails))]
    public ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings.AllianceUpdateInfoErrorDetails details {
      get { return _details; }
      set { _details = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Holds one ErrorCodes value for each optional setting of the Request, under the same member
  /// names: name, description, requiredInfamy, language and accessType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceUpdateInfoErrorDetails")]
  public class AllianceUpdateInfoErrorDetails : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each field starts at ErrorCodes.OK, matching its DefaultValue. A setting whose code is OK is
    /// omitted on write, and a details message with no tag for it reads back as OK.
    /// </summary>
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _name = ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK;
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _description = ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK;
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _requiredInfamy = ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK;
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _language = ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK;
    private ElroRia.Hellraiser.Net.Generated.ErrorCodes _accessType = ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK;
    
    /// <summary>
    /// Tag 1 here corresponds to the request's name at tag 2. For example, requiredInfamy is tag 4
    /// in the Request but tag 3 in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes description {
      get { return _description; }
      set { _description = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"requiredInfamy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes requiredInfamy {
      get { return _requiredInfamy; }
      set { _requiredInfamy = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes language {
      get { return _language; }
      set { _language = value; }
    }
    /// <summary>
    /// accessType is tag 5 here and tag 6 in the Request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"accessType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK)]
    public ElroRia.Hellraiser.Net.Generated.ErrorCodes accessType {
      get { return _accessType; }
      set { _accessType = value; }
    }
    
    /// <summary>
    /// Same lazy extension buffer as the other messages, so unknown tags in an error report survive
    /// a read-then-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
