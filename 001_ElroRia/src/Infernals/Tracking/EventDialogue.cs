/*
 * Holds one dialogue tracking event and converts it to and from the Thrift wire format through a
 * TProtocol. Six fields are required (IDs 1, 2, 5, 6, 9 and 12) and are always written. The other
 * six are optional and are written only when their __isset flag is true, and the two optional
 * strings also need a non-null value. Read loops over incoming fields until a Stop marker, assigns
 * them by ID and wire type, and afterwards throws INVALID_DATA if a required one was missing.
 * ToString applies the same inclusion tests as Write.
 */
using System;
using System.Text;
using Thrift.Protocol;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;

namespace ElroRia.Infernals.Tracking
{
  [Serializable]
  public class EventDialogue : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
  {
    /// <summary>
    /// Backing stores for the optional fields, reached only through setters that also raise the
    /// matching flag.
    /// </summary>
    private int _instanceId;
    private int _networkId;
    private int _client_timestamp;
    private PlatformType _platform_id;
    private string _dialogue_group;
    private string _source;

    /// <summary>
    /// Presence flags for the optional fields, public so a caller can clear one to drop that field
    /// from Write and ToString. Read never resets them, so an instance reused for a second read
    /// keeps the optional values and flags from the first whenever the second stream omits those
    /// fields.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool instanceId;
      public bool networkId;
      public bool client_timestamp;
      public bool platform_id;
      public bool dialogue_group;
      public bool source;
    }

    /// <summary>
    /// Defaults EventId to 945. The six-argument constructor and Read both overwrite it.
    /// </summary>
    public EventDialogue() {
      this.EventId = 945;
    }

    /// <summary>
    /// Assigns only the six required fields. InstanceId, NetworkId, the timestamp, the platform,
    /// the group and the source remain unset, and Write omits them until they are assigned.
    /// </summary>
    public EventDialogue(int eventId, int playerId, int gameId, int zoneId, string dialogue_name, string action_type_name) : this() {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      this.Dialogue_name = dialogue_name;
      this.Action_type_name = action_type_name;
    }

    public int EventId { get; set; }

    public int PlayerId { get; set; }

    /// <summary>
    /// Setting any value, including 0, raises the flag, so InstanceId = 0 makes Write emit field 3
    /// with value 0.
    /// </summary>
    public int InstanceId {
      get {
        return _instanceId;
      }
      set {
        __isset.instanceId = true;
        this._instanceId = value;
      }
    }

    public int NetworkId {
      get {
        return _networkId;
      }
      set {
        __isset.networkId = true;
        this._networkId = value;
      }
    }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    public int Client_timestamp {
      get {
        return _client_timestamp;
      }
      set {
        __isset.client_timestamp = true;
        this._client_timestamp = value;
      }
    }

    public PlatformType Platform_id {
      get {
        return _platform_id;
      }
      set {
        __isset.platform_id = true;
        this._platform_id = value;
      }
    }

    public string Dialogue_name { get; set; }

    /// <summary>
    /// Setting null still raises the flag, but Write and ToString also require a non-null value, so
    /// Dialogue_group = null leaves field 10 out. Source behaves the same way for field 11.
    /// </summary>
    public string Dialogue_group {
      get {
        return _dialogue_group;
      }
      set {
        __isset.dialogue_group = true;
        this._dialogue_group = value;
      }
    }

    public string Source {
      get {
        return _source;
      }
      set {
        __isset.source = true;
        this._source = value;
      }
    }

    public string Action_type_name { get; set; }

    /// <summary>
    /// Fills this instance from iprot, tracking the six required fields in local flags. A known ID
    /// with the wrong wire type is skipped as if it were unknown. For example, a dialogue_name sent
    /// as I32 is discarded and the final check throws. Repeated IDs overwrite earlier values.
    /// </summary>
    public void Read(TProtocol iprot) {
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_gameId = false;
      bool isset_zoneId = false;
      bool isset_dialogue_name = false;
      bool isset_action_type_name = false;
      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
              isset_eventId = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PlayerId = iprot.ReadI32();
              isset_playerId = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              InstanceId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              NetworkId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              GameId = iprot.ReadI32();
              isset_gameId = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ZoneId = iprot.ReadI32();
              isset_zoneId = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Client_timestamp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Casts the raw int to PlatformType without checking that it names a defined member, so
          // out-of-range numbers are kept and written back unchanged.
          case 8:
            if (field.Type == TType.I32) {
              Platform_id = (PlatformType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              Dialogue_name = iprot.ReadString();
              isset_dialogue_name = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              Dialogue_group = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              Source = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              Action_type_name = iprot.ReadString();
              isset_action_type_name = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised IDs are skipped whole, so extra fields in the stream do not stop the
          // read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Runs after ReadStructEnd, so the struct is fully consumed before a missing required field
      // raises INVALID_DATA.
      if (!isset_eventId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_zoneId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_dialogue_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_action_type_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ascending ID order using one reused TField. Required fields go out
    /// unconditionally, so unassigned ints are sent as 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventDialogue");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventId);
      oprot.WriteFieldEnd();
      field.Name = "playerId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PlayerId);
      oprot.WriteFieldEnd();
      if (__isset.instanceId) {
        field.Name = "instanceId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InstanceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.networkId) {
        field.Name = "networkId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NetworkId);
        oprot.WriteFieldEnd();
      }
      field.Name = "gameId";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GameId);
      oprot.WriteFieldEnd();
      field.Name = "zoneId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ZoneId);
      oprot.WriteFieldEnd();
      if (__isset.client_timestamp) {
        field.Name = "client_timestamp";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Client_timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.platform_id) {
        field.Name = "platform_id";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Platform_id);
        oprot.WriteFieldEnd();
      }
      field.Name = "dialogue_name";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Dialogue_name);
      oprot.WriteFieldEnd();
      // The optional strings need both tests. The flag alone would let a null that was explicitly
      // assigned reach WriteString, and the null test alone would ignore a flag the caller
      // cleared.
      if (Dialogue_group != null && __isset.dialogue_group) {
        field.Name = "dialogue_group";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Dialogue_group);
        oprot.WriteFieldEnd();
      }
      if (Source != null && __isset.source) {
        field.Name = "source";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Source);
        oprot.WriteFieldEnd();
      }
      field.Name = "action_type_name";
      field.Type = TType.String;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Action_type_name);
      oprot.WriteFieldEnd();
      // Read's loop ends when it reaches this Stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Describes the event using the same inclusion tests as Write, so the text lists exactly the
    /// fields Write would send.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EventDialogue(");
      __sb.Append(", EventId: ");
      __sb.Append(EventId);
      __sb.Append(", PlayerId: ");
      __sb.Append(PlayerId);
      if (__isset.instanceId) {
        __sb.Append(", InstanceId: ");
        __sb.Append(InstanceId);
      }
      if (__isset.networkId) {
        __sb.Append(", NetworkId: ");
        __sb.Append(NetworkId);
      }
      __sb.Append(", GameId: ");
      __sb.Append(GameId);
      __sb.Append(", ZoneId: ");
      __sb.Append(ZoneId);
      if (__isset.client_timestamp) {
        __sb.Append(", Client_timestamp: ");
        __sb.Append(Client_timestamp);
      }
      if (__isset.platform_id) {
        __sb.Append(", Platform_id: ");
        __sb.Append(Platform_id);
      }
      __sb.Append(", Dialogue_name: ");
      __sb.Append(Dialogue_name);
      if (Dialogue_group != null && __isset.dialogue_group) {
        __sb.Append(", Dialogue_group: ");
        __sb.Append(Dialogue_group);
      }
      if (Source != null && __isset.source) {
        __sb.Append(", Source: ");
        __sb.Append(Source);
      }
      __sb.Append(", Action_type_name: ");
      __sb.Append(Action_type_name);
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Has the same effect as assigning PlayerId, which is required and has no presence flag.
    /// </summary>
    public void SetPlayerId( int playerId ) { PlayerId = playerId; }
  }

}
