/*
 * Holds one battle-health tracking event and converts it to and from the Thrift wire format
 * through a TProtocol. Write emits fields in ascending ID order from 1 to 15. It always writes the
 * nine required ones, and writes the five slot HP values and the platform only when their __isset
 * flag is true. Read walks incoming fields until a Stop marker, matches each by ID and wire type,
 * and then throws if any required field was not seen. ToString uses the same tests as Write, so
 * logged text shows exactly the optional fields that would be sent.
 */
using System;
using System.Text;
using Thrift.Protocol;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;

namespace ElroRia.Infernals.Tracking
{
  [Serializable]
  public class EventBattleHealth : TAbstractBase, TBase, IGameTrackingEvent, IBattleTracking, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
  {
    /// <summary>
    /// Backing stores for the optional fields. They are reached only through properties whose
    /// setters also raise the matching __isset flag.
    /// </summary>
    private int _slot_1_hero_hp;
    private int _slot_2_hero_hp;
    private int _slot_3_hero_hp;
    private int _slot_4_hero_hp;
    private int _slot_5_hero_hp;
    private PlatformType _platform_id;

    /// <summary>
    /// Presence flags for the optional fields, public so a caller can clear one to keep that field
    /// out of Write and ToString. Read sets them only by assigning the properties and never clears
    /// them, so an instance reused for a second read keeps the flags and values of optional fields
    /// the new stream leaves out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool slot_1_hero_hp;
      public bool slot_2_hero_hp;
      public bool slot_3_hero_hp;
      public bool slot_4_hero_hp;
      public bool slot_5_hero_hp;
      public bool platform_id;
    }

    /// <summary>
    /// Defaults EventId to 931. The fuller constructor chains here and then overwrites it with its
    /// own eventId argument, and Read replaces it with the value from the stream.
    /// </summary>
    public EventBattleHealth() {
      this.EventId = 931;
    }

    /// <summary>
    /// Sets all nine required fields, IDs 1 to 8 and 14. The slot HP values and the platform stay
    /// unset, so Write omits them until they are assigned.
    /// </summary>
    public EventBattleHealth(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, string battle_uuid, int wave, string client_version) : this() {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.InstanceId = instanceId;
      this.NetworkId = networkId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      this.Battle_uuid = battle_uuid;
      this.Wave = wave;
      this.Client_version = client_version;
    }

    public int EventId { get; set; }

    public int PlayerId { get; set; }

    public int InstanceId { get; set; }

    public int NetworkId { get; set; }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    public string Battle_uuid { get; set; }

    public int Wave { get; set; }

    /// <summary>
    /// Assigning any value, including 0, marks the slot as set. Slot_1_hero_hp = 0 makes Write emit
    /// field 9 with value 0, while never assigning it leaves field 9 out entirely. The same holds
    /// for the other four slots.
    /// </summary>
    public int Slot_1_hero_hp {
      get {
        return _slot_1_hero_hp;
      }
      set {
        __isset.slot_1_hero_hp = true;
        this._slot_1_hero_hp = value;
      }
    }

    public int Slot_2_hero_hp {
      get {
        return _slot_2_hero_hp;
      }
      set {
        __isset.slot_2_hero_hp = true;
        this._slot_2_hero_hp = value;
      }
    }

    public int Slot_3_hero_hp {
      get {
        return _slot_3_hero_hp;
      }
      set {
        __isset.slot_3_hero_hp = true;
        this._slot_3_hero_hp = value;
      }
    }

    public int Slot_4_hero_hp {
      get {
        return _slot_4_hero_hp;
      }
      set {
        __isset.slot_4_hero_hp = true;
        this._slot_4_hero_hp = value;
      }
    }

    public int Slot_5_hero_hp {
      get {
        return _slot_5_hero_hp;
      }
      set {
        __isset.slot_5_hero_hp = true;
        this._slot_5_hero_hp = value;
      }
    }

    public string Client_version { get; set; }

    /// <summary>
    /// Neither the setter nor Read checks that the value is a defined PlatformType member. Read
    /// casts the raw int, and C# enum casts do no validation, so an unknown number from the stream
    /// is kept and written back unchanged.
    /// </summary>
    public PlatformType Platform_id {
      get {
        return _platform_id;
      }
      set {
        __isset.platform_id = true;
        this._platform_id = value;
      }
    }

    /// <summary>
    /// Fills this instance from iprot. Local flags track the nine required fields, while __isset
    /// covers only the optional ones. A field with a known ID but an unexpected wire type is
    /// skipped just like an unknown ID, which for a required field leaves its local flag false so
    /// the read fails at the end. If an ID appears twice, the later value wins.
    /// </summary>
    public void Read(TProtocol iprot) {
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_instanceId = false;
      bool isset_networkId = false;
      bool isset_gameId = false;
      bool isset_zoneId = false;
      bool isset_battle_uuid = false;
      bool isset_wave = false;
      bool isset_client_version = false;
      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        // Stop marks the end of the struct; until it arrives the loop keeps reading field headers.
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
              isset_instanceId = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              NetworkId = iprot.ReadI32();
              isset_networkId = true;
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
          // Battle_uuid must arrive as a String. If field 7 came as an I32, it would be skipped,
          // isset_battle_uuid would stay false and Read would throw INVALID_DATA.
          case 7:
            if (field.Type == TType.String) {
              Battle_uuid = iprot.ReadString();
              isset_battle_uuid = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Wave = iprot.ReadI32();
              isset_wave = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Slot_1_hero_hp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Slot_2_hero_hp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Slot_3_hero_hp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Slot_4_hero_hp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Slot_5_hero_hp = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              Client_version = iprot.ReadString();
              isset_client_version = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Platform_id = (PlatformType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including any nested content, so a stream carrying
          // extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct has been consumed from the
      // stream before a missing-field exception is raised.
      if (!isset_eventId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_instanceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_networkId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_zoneId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_battle_uuid)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_wave)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_client_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ID order, reassigning the Name, Type and ID of one TField before each
    /// WriteFieldBegin. Required fields are written unconditionally, so an int that was never
    /// assigned goes out as 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventBattleHealth");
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
      field.Name = "instanceId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(InstanceId);
      oprot.WriteFieldEnd();
      field.Name = "networkId";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NetworkId);
      oprot.WriteFieldEnd();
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
      field.Name = "battle_uuid";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Battle_uuid);
      oprot.WriteFieldEnd();
      field.Name = "wave";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Wave);
      oprot.WriteFieldEnd();
      // Optional slots are gated by the flag alone, not by value, so a slot explicitly set to 0 is
      // still sent.
      if (__isset.slot_1_hero_hp) {
        field.Name = "slot_1_hero_hp";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Slot_1_hero_hp);
        oprot.WriteFieldEnd();
      }
      if (__isset.slot_2_hero_hp) {
        field.Name = "slot_2_hero_hp";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Slot_2_hero_hp);
        oprot.WriteFieldEnd();
      }
      if (__isset.slot_3_hero_hp) {
        field.Name = "slot_3_hero_hp";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Slot_3_hero_hp);
        oprot.WriteFieldEnd();
      }
      if (__isset.slot_4_hero_hp) {
        field.Name = "slot_4_hero_hp";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Slot_4_hero_hp);
        oprot.WriteFieldEnd();
      }
      if (__isset.slot_5_hero_hp) {
        field.Name = "slot_5_hero_hp";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Slot_5_hero_hp);
        oprot.WriteFieldEnd();
      }
      field.Name = "client_version";
      field.Type = TType.String;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Client_version);
      oprot.WriteFieldEnd();
      if (__isset.platform_id) {
        field.Name = "platform_id";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Platform_id);
        oprot.WriteFieldEnd();
      }
      // Read's loop finishes when it sees this Stop marker; without it a reader would go on into
      // whatever follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line description using the same field order and the same optional-field tests
    /// as Write. Environment appears neither here nor in Write or Read.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EventBattleHealth(");
      __sb.Append(", EventId: ");
      __sb.Append(EventId);
      __sb.Append(", PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(", InstanceId: ");
      __sb.Append(InstanceId);
      __sb.Append(", NetworkId: ");
      __sb.Append(NetworkId);
      __sb.Append(", GameId: ");
      __sb.Append(GameId);
      __sb.Append(", ZoneId: ");
      __sb.Append(ZoneId);
      __sb.Append(", Battle_uuid: ");
      __sb.Append(Battle_uuid);
      __sb.Append(", Wave: ");
      __sb.Append(Wave);
      if (__isset.slot_1_hero_hp) {
        __sb.Append(", Slot_1_hero_hp: ");
        __sb.Append(Slot_1_hero_hp);
      }
      if (__isset.slot_2_hero_hp) {
        __sb.Append(", Slot_2_hero_hp: ");
        __sb.Append(Slot_2_hero_hp);
      }
      if (__isset.slot_3_hero_hp) {
        __sb.Append(", Slot_3_hero_hp: ");
        __sb.Append(Slot_3_hero_hp);
      }
      if (__isset.slot_4_hero_hp) {
        __sb.Append(", Slot_4_hero_hp: ");
        __sb.Append(Slot_4_hero_hp);
      }
      if (__isset.slot_5_hero_hp) {
        __sb.Append(", Slot_5_hero_hp: ");
        __sb.Append(Slot_5_hero_hp);
      }
      __sb.Append(", Client_version: ");
      __sb.Append(Client_version);
      if (__isset.platform_id) {
        __sb.Append(", Platform_id: ");
        __sb.Append(Platform_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Has the same effect as assigning PlayerId. This required field has no presence flag to
    /// update.
    /// </summary>
    public void SetPlayerId( int playerId ) { PlayerId = playerId; }

    /// <summary>
    /// Exists only in memory. Write, Read and ToString never touch it, so its value does not
    /// survive a round trip through a protocol.
    /// </summary>
    public int Environment { get; set; }
  }

}
