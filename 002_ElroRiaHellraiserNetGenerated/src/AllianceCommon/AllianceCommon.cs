namespace ElroRia.Hellraiser.Net.Generated.AllianceCommon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBasicData")]
  public class AllianceBasicData : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _id = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _tag = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    private string _description = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    private string _language = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string language
    {
      get { return _language; }
      set { _language = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType _accessType = global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"accessType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType accessType
    {
      get { return _accessType; }
      set { _accessType = value; }
    }
    private int _requiredInfamy = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"requiredInfamy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int requiredInfamy
    {
      get { return _requiredInfamy; }
      set { _requiredInfamy = value; }
    }
    private int _memberCount = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"memberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberCount
    {
      get { return _memberCount; }
      set { _memberCount = value; }
    }
    private int _memberLimit = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"memberLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberLimit
    {
      get { return _memberLimit; }
      set { _memberLimit = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCrest _crest = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"crest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCrest crest
    {
      get { return _crest; }
      set { _crest = value; }
    }
    private int _activityScore = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"activityScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityScore
    {
      get { return _activityScore; }
      set { _activityScore = value; }
    }
    private int _points = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int points
    {
      get { return _points; }
      set { _points = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _previousSeasonPoints = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"previousSeasonPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int previousSeasonPoints
    {
      get { return _previousSeasonPoints; }
      set { _previousSeasonPoints = value; }
    }
    private int _previousSeasonRank = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"previousSeasonRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int previousSeasonRank
    {
      get { return _previousSeasonRank; }
      set { _previousSeasonRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceMemberResults")]
  public class AllianceMemberResults : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember> _allianceMembers = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"allianceMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceMember> allianceMembers
    {
      get { return _allianceMembers; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceMember")]
  public class AllianceMember : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _playerId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _roleId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private bool _isOnline = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isOnline
    {
      get { return _isOnline; }
      set { _isOnline = value; }
    }
    private long _lastLoginTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lastLoginTime
    {
      get { return _lastLoginTime; }
      set { _lastLoginTime = value; }
    }
    private int _infamyRankInAlliance = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"infamyRankInAlliance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int infamyRankInAlliance
    {
      get { return _infamyRankInAlliance; }
      set { _infamyRankInAlliance = value; }
    }
    private int _combinationPoints = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"combinationPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combinationPoints
    {
      get { return _combinationPoints; }
      set { _combinationPoints = value; }
    }
    private int _evolutionPoints = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"evolutionPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int evolutionPoints
    {
      get { return _evolutionPoints; }
      set { _evolutionPoints = value; }
    }
    private int _fusionPoints = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fusionPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fusionPoints
    {
      get { return _fusionPoints; }
      set { _fusionPoints = value; }
    }
    private int _pvePoints = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pvePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvePoints
    {
      get { return _pvePoints; }
      set { _pvePoints = value; }
    }
    private int _pvpPoints = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pvpPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpPoints
    {
      get { return _pvpPoints; }
      set { _pvpPoints = value; }
    }
    private int _relicLevelPoints = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"relicLevelPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relicLevelPoints
    {
      get { return _relicLevelPoints; }
      set { _relicLevelPoints = value; }
    }
    private int _relicRankPoints = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"relicRankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relicRankPoints
    {
      get { return _relicRankPoints; }
      set { _relicRankPoints = value; }
    }
    private int _overpowerPoints = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"overpowerPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overpowerPoints
    {
      get { return _overpowerPoints; }
      set { _overpowerPoints = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceApplications")]
  public class AllianceApplications : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplication> _applications = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplication>();
    [global::ProtoBuf.ProtoMember(1, Name=@"applications", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceApplication> applications
    {
      get { return _applications; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceApplication")]
  public class AllianceApplication : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _playerId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _infamyPoints = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"infamyPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int infamyPoints
    {
      get { return _infamyPoints; }
      set { _infamyPoints = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceSearchResults")]
  public class AllianceSearchResults : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData> _searchResults = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"searchResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData> searchResults
    {
      get { return _searchResults; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceChatMessages")]
  public class AllianceChatMessages : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatEntry> _entries = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatEntry> entries
    {
      get { return _entries; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceNotification> _notifications = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceNotification>();
    [global::ProtoBuf.ProtoMember(2, Name=@"notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceNotification> notifications
    {
      get { return _notifications; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceChatEntry")]
  public class AllianceChatEntry : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _senderId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _text = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private int _timestamp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceNotification")]
  public class AllianceNotification : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceRankingEntry")]
  public class AllianceRankingEntry : global::ProtoBuf.IExtensible
  {
    private global::ElroRia.Hellraiser.Net.Generated.UUID _allianceId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.UUID allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _tag = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _points = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int points
    {
      get { return _points; }
      set { _points = value; }
    }
    private int _memberCount = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"memberCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberCount
    {
      get { return _memberCount; }
      set { _memberCount = value; }
    }
    private int _memberLimit = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"memberLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberLimit
    {
      get { return _memberLimit; }
      set { _memberLimit = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCrest _crest = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"crest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCrest crest
    {
      get { return _crest; }
      set { _crest = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceSeasonEndTopMember")]
  public class AllianceSeasonEndTopMember : global::ProtoBuf.IExtensible
  {
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _points = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int points
    {
      get { return _points; }
      set { _points = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name = @"AllianceAccessType")]
  public enum AllianceAccessType
  {
    [global::ProtoBuf.ProtoEnum(Name = @"open", Value = 1)]
    open = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"closed", Value = 2)]
    closed = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name = @"AllianceMemberStatus")]
  public enum AllianceMemberStatus
  {
    [global::ProtoBuf.ProtoEnum(Name = @"none", Value = 0)]
    none = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"member", Value = 1)]
    member = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"applied", Value = 2)]
    applied = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"waiting", Value = 3)]
    waiting = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"leaving", Value = 4)]
    leaving = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"kicked", Value = 5)]
    kicked = 5
  }
  
}
