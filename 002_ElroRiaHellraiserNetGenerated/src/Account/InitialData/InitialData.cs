/*
 * Wire contracts for the initial-data call: an empty Request and a Response that packs the state
 * the client starts from into one message. Most Response fields are other contracts' Response or
 * data types, so decoding it runs each nested contract's own decoding. Only the error code is
 * required; each nested field stays null when the server leaves it out, the list reads back empty
 * and the int fields 0. ClientMessageIDs keys this call under GET_INITIAL_DATA_COMMAND.
 */
namespace ElroRia.Hellraiser.Net.Generated.Account.InitialData
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The request declares no fields, so it encodes to an empty message; any field it receives is
    /// kept here.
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
    /// Field 1 is the only required one: protobuf-net writes it even when it holds the enum's zero
    /// value, while optional fields below are skipped when null or 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel.Response _playerLevel = null;
    /// <summary>
    /// Fields 2 to 4 carry the same message types as the standalone player-level, currencies and
    /// adventure-mode energy replies, each of which brings its own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel.Response playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies.Response _currencies = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currencies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies.Response currencies
    {
      get { return _currencies; }
      set { _currencies = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy.Response _energy = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy.Response energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory.HeroesInventoryData _heroesInventory = null;
    /// <summary>
    /// Unlike most fields here, heroesInventory and equipmentInventory are data messages, not a
    /// call's Response; HeroesInventoryData holds the hero list, cap and three formations.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroesInventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory.HeroesInventoryData heroesInventory
    {
      get { return _heroesInventory; }
      set { _heroesInventory = value; }
    }
    private readonly global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PendingHero> _pendingHeroes = new global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PendingHero>();
    /// <summary>
    /// Repeated field 6 with a getter only: decoding appends into this list, so a reply without
    /// pending heroes leaves it empty, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"pendingHeroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::ElroRia.Hellraiser.Net.Generated.PendingHero> pendingHeroes
    {
      get { return _pendingHeroes; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Inventory.EquipmentInventoryData _equipmentInventory = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equipmentInventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Inventory.EquipmentInventoryData equipmentInventory
    {
      get { return _equipmentInventory; }
      set { _equipmentInventory = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeData _adventureMode = null;
    /// <summary>
    /// Fields 8 to 10 carry adventure-mode data and the replies of the active-quests and
    /// collection-map calls, each null when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"adventureMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeData adventureMode
    {
      get { return _adventureMode; }
      set { _adventureMode = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Quests.GetActiveQuests.Response _activeQuests = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"activeQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Quests.GetActiveQuests.Response activeQuests
    {
      get { return _activeQuests; }
      set { _activeQuests = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap.Response _collectionMap = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"collectionMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap.Response collectionMap
    {
      get { return _collectionMap; }
      set { _collectionMap = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo.Response _myAlliance = null;
    /// <summary>
    /// Fields 11 to 14 group the alliance state: the player's alliance, its chat messages, and the
    /// season rewards and season event replies; each is null when the server sends none.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"myAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo.Response myAlliance
    {
      get { return _myAlliance; }
      set { _myAlliance = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatMessages _allianceChat = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"allianceChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceChatMessages allianceChat
    {
      get { return _allianceChat; }
      set { _allianceChat = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable.Response _allianceRewardsAvailable = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"allianceRewardsAvailable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable.Response allianceRewardsAvailable
    {
      get { return _allianceRewardsAvailable; }
      set { _allianceRewardsAvailable = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent.Response _allianceSeasonEvent = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"allianceSeasonEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent.Response allianceSeasonEvent
    {
      get { return _allianceSeasonEvent; }
      set { _allianceSeasonEvent = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonRewardAvaliableNotification.Response _pvPRewardAvaliable = null;
    /// <summary>
    /// Fields 15 and 16 carry the PvP season messages; the name pvPRewardAvaliable is the wire
    /// name, so renaming the property alone leaves the encoding unchanged while the Name attribute
    /// stays.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pvPRewardAvaliable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonRewardAvaliableNotification.Response pvPRewardAvaliable
    {
      get { return _pvPRewardAvaliable; }
      set { _pvPRewardAvaliable = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent.Response _pvpSeasonEvent = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pvpSeasonEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent.Response pvpSeasonEvent
    {
      get { return _pvpSeasonEvent; }
      set { _pvpSeasonEvent = value; }
    }
    private int _pvPTierLeftS = default(int);
    /// <summary>
    /// Plain int field 17: at 0 it is not written, so a missing value and 0 read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pvPTierLeftS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvPTierLeftS
    {
      get { return _pvPTierLeftS; }
      set { _pvPTierLeftS = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer.Response _specialOffer = null;
    /// <summary>
    /// Fields 18 to 20 carry the special-offer, prime-day and server-shutdown-notification replies,
    /// each null when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"specialOffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer.Response specialOffer
    {
      get { return _specialOffer; }
      set { _specialOffer = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay.Response _primeDay = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"primeDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay.Response primeDay
    {
      get { return _primeDay; }
      set { _primeDay = value; }
    }
    private global::ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification.Response _serverShutdownNotification = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"serverShutdownNotification", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification.Response serverShutdownNotification
    {
      get { return _serverShutdownNotification; }
      set { _serverShutdownNotification = value; }
    }
    private int _feedbackBlockedUntil = default(int);
    /// <summary>
    /// Int field 21, read as 0 when the server leaves it out, since 0 is its default and is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"feedbackBlockedUntil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feedbackBlockedUntil
    {
      get { return _feedbackBlockedUntil; }
      set { _feedbackBlockedUntil = value; }
    }
    private int _currentServerTimeInSeconds = default(int);
    /// <summary>
    /// Per DateTimeHelper this counts seconds since the Unix epoch, so
    /// DateTimeHelper.Epoch.AddSeconds(value) gives UTC time; e.g. 86400 is one day after Epoch,
    /// and a missing field reads 0, which is Epoch itself. As a signed 32-bit int it tops out at
    /// 2147483647 seconds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"currentServerTimeInSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentServerTimeInSeconds
    {
      get { return _currentServerTimeInSeconds; }
      set { _currentServerTimeInSeconds = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields this contract does not know, such as ones beyond 22, are kept here so protobuf-net
    /// can write them back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
