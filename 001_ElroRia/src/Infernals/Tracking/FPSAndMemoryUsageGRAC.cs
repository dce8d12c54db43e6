/*
 * Holds one performance sample (frame rate, memory figures and device details) and converts it to
 * and from a Thrift struct with field IDs 1 to 20. Eight fields (IDs 1–8) are required: they are
 * plain auto-properties with no presence flag, Write always emits them, and Read throws
 * TProtocolException when any of them is absent. The other twelve are optional: each property
 * setter sets its bit in the shared __isset struct, and Write and ToString check those bits to
 * decide whether to emit the field. Read assigns through the same setters, so an instance filled
 * by Read writes back the same optional fields it received.
 */
using System;
using System.Text;
using Thrift.Protocol;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;

namespace ElroRia.Infernals.Tracking
{
  /// <summary>
  /// A default instance carries EventId 1001, zeros, null strings and no optional bits set, so only
  /// the eight required fields are candidates for Write until an optional property is assigned.
  /// </summary>
  [Serializable]
  public class FPSAndMemoryUsageGRAC : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
  {
    /// <summary>
    /// Presence bits for the optional fields. The field is public and mutable, so code outside the
    /// setters can set or clear a bit and change what Write and ToString emit without touching the
    /// stored value.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// One bool per optional field, named after its Thrift field. As a struct it starts with all
    /// bits false, and copying __isset copies the bits rather than sharing them.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool networkId;
      public bool instanceId;
      public bool fps_max;
      public bool fps_min;
      public bool fps_avg;
      public bool memory_max;
      public bool memory_min;
      public bool memory_avg;
      public bool critical_frame_times_ratio;
      public bool device_model;
      public bool android_device_name;
      public bool platform_id;
    }

    /// <summary>
    /// EventId defaults to 1001 here. The parameterised constructor runs this first and then
    /// replaces EventId with its own argument, so 1001 survives only on the parameterless path.
    /// </summary>
    public FPSAndMemoryUsageGRAC() {
      this.EventId = 1001;
    }

    /// <summary>
    /// Fills exactly the eight required fields. No optional setter runs, so every __isset bit stays
    /// false until an optional property is assigned.
    /// </summary>
    public FPSAndMemoryUsageGRAC(int eventId, int gameId, int zoneId, int playerId, int timestamp, string client_trigger_name, int fps, int memory_usage) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      this.PlayerId = playerId;
      this.Timestamp = timestamp;
      this.Client_trigger_name = client_trigger_name;
      this.Fps = fps;
      this.Memory_usage = memory_usage;
    }

    /// <summary>
    /// Required fields 1–8 are auto-properties with no presence bit, so their defaults (0 or null)
    /// cannot be told apart from values that were set explicitly.
    /// </summary>
    public int EventId { get; set; }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    public int PlayerId { get; set; }

    public int Timestamp { get; set; }

    public string Client_trigger_name { get; set; }

    public int Fps { get; set; }

    public int Memory_usage { get; set; }

    /// <summary>
    /// Optional field 9. The setter marks __isset.networkId even when 0 is assigned, so an explicit
    /// zero is written, while an untouched field is not.
    /// </summary>
    private int _networkId;
    public int NetworkId
    {
      get
      {
        return _networkId;
      }
      set
      {
        __isset.networkId = true;
        this._networkId = value;
      }
    }

    private int _instanceId;
    public int InstanceId
    {
      get
      {
        return _instanceId;
      }
      set
      {
        __isset.instanceId = true;
        this._instanceId = value;
      }
    }

    /// <summary>
    /// The optional doubles (IDs 11–13 and 17) follow the same pattern: any assignment, including
    /// 0.0 or NaN, sets the bit.
    /// </summary>
    private double _fps_max;
    public double Fps_max
    {
      get
      {
        return _fps_max;
      }
      set
      {
        __isset.fps_max = true;
        this._fps_max = value;
      }
    }

    private double _fps_min;
    public double Fps_min
    {
      get
      {
        return _fps_min;
      }
      set
      {
        __isset.fps_min = true;
        this._fps_min = value;
      }
    }

    private double _fps_avg;
    public double Fps_avg
    {
      get
      {
        return _fps_avg;
      }
      set
      {
        __isset.fps_avg = true;
        this._fps_avg = value;
      }
    }

    /// <summary>
    /// Memory figures (IDs 14–16) are ints on the wire, unlike the double frame-rate figures (IDs
    /// 11–13).
    /// </summary>
    private int _memory_max;
    public int Memory_max
    {
      get
      {
        return _memory_max;
      }
      set
      {
        __isset.memory_max = true;
        this._memory_max = value;
      }
    }

    private int _memory_min;
    public int Memory_min
    {
      get
      {
        return _memory_min;
      }
      set
      {
        __isset.memory_min = true;
        this._memory_min = value;
      }
    }

    private int _memory_avg;
    public int Memory_avg
    {
      get
      {
        return _memory_avg;
      }
      set
      {
        __isset.memory_avg = true;
        this._memory_avg = value;
      }
    }

    private double _critical_frame_times_ratio;
    public double Critical_frame_times_ratio
    {
      get
      {
        return _critical_frame_times_ratio;
      }
      set
      {
        __isset.critical_frame_times_ratio = true;
        this._critical_frame_times_ratio = value;
      }
    }

    /// <summary>
    /// Assigning null still sets __isset.device_model, but Write and ToString also require a
    /// non-null value, so a null here is left out.
    /// </summary>
    private string _device_model;
    public string Device_model
    {
      get
      {
        return _device_model;
      }
      set
      {
        __isset.device_model = true;
        this._device_model = value;
      }
    }

    private string _android_device_name;
    public string Android_device_name
    {
      get
      {
        return _android_device_name;
      }
      set
      {
        __isset.android_device_name = true;
        this._android_device_name = value;
      }
    }

    /// <summary>
    /// Held as the PlatformType enum but carried as I32. Read casts whatever integer arrives, and
    /// C# enum casts accept values that have no named member.
    /// </summary>
    private PlatformType _platform_id;
    public PlatformType Platform_id
    {
      get
      {
        return _platform_id;
      }
      set
      {
        __isset.platform_id = true;
        this._platform_id = value;
      }
    }

    /// <summary>
    /// Reads fields in any order until the Stop marker. Each known ID is accepted only with its
    /// expected wire type; a mismatched type or an unknown ID is skipped, so extra fields are
    /// tolerated. Nothing is cleared first: on a reused instance, fields absent from the input keep
    /// their old values and __isset bits.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;

      // Local flags stand in for the required fields, since those properties have no __isset bits.
      // They are checked after the loop.
      var isset_event_id = false;
      var isset_game_id = false;
      var isset_zone_id = false;
      var isset_player_id = false;
      var isset_timestamp = false;
      var isset_client_trigger_name = false;
      var isset_fps = false;
      var isset_memory_usage = false;

      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A required field sent with the wrong type is skipped and its flag stays false, so
            // the checks after the loop reject the struct. For example, an eventId sent as a
            // string ends in INVALID_DATA.
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
              isset_event_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              GameId = iprot.ReadI32();
              isset_game_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ZoneId = iprot.ReadI32();
              isset_zone_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              PlayerId = iprot.ReadI32();
              isset_player_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Timestamp = iprot.ReadI32();
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Client_trigger_name = iprot.ReadString();
              isset_client_trigger_name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Fps = iprot.ReadI32();
              isset_fps = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Memory_usage = iprot.ReadI32();
              isset_memory_usage = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              // Optional fields are assigned through their setters, which sets their __isset bits.
              // That is what makes Write emit them again after a read.
              NetworkId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              InstanceId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              Fps_max = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              Fps_min = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              Fps_avg = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              Memory_max = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Memory_min = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Memory_avg = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              Critical_frame_times_ratio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              Device_model = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              Android_device_name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              // For example, an incoming 7 becomes (PlatformType)7 whether or not the enum names
              // that value.
              Platform_id = (PlatformType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as a field 21, are skipped whole, including any nested structs or
          // lists. This keeps the loop aligned on the next field header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      // The required checks run only after ReadStructEnd, so the whole struct has already been
      // consumed from the protocol when the exception is thrown. Values already read stay assigned
      // to this instance.
      iprot.ReadStructEnd();
      if (!isset_event_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_game_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_zone_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_player_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_client_trigger_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_fps)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_memory_usage)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits fields in ascending ID order, reusing one TField whose Name, Type and ID are
    /// overwritten before each field. Required fields 1–8 are always written; optional ones only
    /// when their __isset bit is set.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FPSAndMemoryUsageGRAC");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventId);
      oprot.WriteFieldEnd();
      field.Name = "gameId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GameId);
      oprot.WriteFieldEnd();
      field.Name = "zoneId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ZoneId);
      oprot.WriteFieldEnd();
      field.Name = "playerId";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Timestamp);
      oprot.WriteFieldEnd();
      field.Name = "client_trigger_name";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Client_trigger_name);
      oprot.WriteFieldEnd();
      field.Name = "fps";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Fps);
      oprot.WriteFieldEnd();
      field.Name = "memory_usage";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Memory_usage);
      oprot.WriteFieldEnd();
      // Example: if Fps_max = 60.0 is the only optional property assigned, the output holds fields
      // 1–8, then field 11, then the Stop marker.
      if (__isset.networkId) {
        field.Name = "networkId";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NetworkId);
        oprot.WriteFieldEnd();
      }
      if (__isset.instanceId) {
        field.Name = "instanceId";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InstanceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.fps_max) {
        field.Name = "fps_max";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Fps_max);
        oprot.WriteFieldEnd();
      }
      if (__isset.fps_min) {
        field.Name = "fps_min";
        field.Type = TType.Double;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Fps_min);
        oprot.WriteFieldEnd();
      }
      if (__isset.fps_avg) {
        field.Name = "fps_avg";
        field.Type = TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Fps_avg);
        oprot.WriteFieldEnd();
      }
      if (__isset.memory_max) {
        field.Name = "memory_max";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Memory_max);
        oprot.WriteFieldEnd();
      }
      if (__isset.memory_min) {
        field.Name = "memory_min";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Memory_min);
        oprot.WriteFieldEnd();
      }
      if (__isset.memory_avg) {
        field.Name = "memory_avg";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Memory_avg);
        oprot.WriteFieldEnd();
      }
      if (__isset.critical_frame_times_ratio) {
        field.Name = "critical_frame_times_ratio";
        field.Type = TType.Double;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Critical_frame_times_ratio);
        oprot.WriteFieldEnd();
      }
      // Strings need both the bit and a non-null value, while numeric optionals need only the bit.
      if (Device_model != null && __isset.device_model) {
        field.Name = "device_model";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Device_model);
        oprot.WriteFieldEnd();
      }
      if (Android_device_name != null && __isset.android_device_name) {
        field.Name = "android_device_name";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Android_device_name);
        oprot.WriteFieldEnd();
      }
      if (__isset.platform_id) {
        field.Name = "platform_id";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        // Written as the enum's underlying integer, the same form Read casts back.
        oprot.WriteI32((int)Platform_id);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list, and Read's loop depends on it to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line description with the required fields always present and the optional ones
    /// under the same conditions Write uses. It therefore shows what would be serialized rather
    /// than every stored value.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FPSAndMemoryUsageGRAC(");
      __sb.Append(", EventId: ");
      __sb.Append(this.EventId);
      __sb.Append(", GameId: ");
      __sb.Append(this.GameId);
      __sb.Append(", ZoneId: ");
      __sb.Append(this.ZoneId);
      __sb.Append(", PlayerId: ");
      __sb.Append(this.PlayerId);
      __sb.Append(", Timestamp: ");
      __sb.Append(this.Timestamp);
      __sb.Append(", Client_trigger_name: ");
      __sb.Append(this.Client_trigger_name);
      __sb.Append(", Fps: ");
      __sb.Append(this.Fps);
      __sb.Append(", Memory_usage: ");
      __sb.Append(this.Memory_usage);
      if (__isset.networkId) {
        __sb.Append(", NetworkId: ");
        __sb.Append(this.NetworkId);
      }
      if (__isset.instanceId) {
        __sb.Append(", InstanceId: ");
        __sb.Append(this.InstanceId);
      }
      if (__isset.fps_max) {
        __sb.Append(", Fps_max: ");
        __sb.Append(this.Fps_max);
      }
      if (__isset.fps_min) {
        __sb.Append(", Fps_min: ");
        __sb.Append(this.Fps_min);
      }
      if (__isset.fps_avg) {
        __sb.Append(", Fps_avg: ");
        __sb.Append(this.Fps_avg);
      }
      if (__isset.memory_max) {
        __sb.Append(", Memory_max: ");
        __sb.Append(this.Memory_max);
      }
      if (__isset.memory_min) {
        __sb.Append(", Memory_min: ");
        __sb.Append(this.Memory_min);
      }
      if (__isset.memory_avg) {
        __sb.Append(", Memory_avg: ");
        __sb.Append(this.Memory_avg);
      }
      if (__isset.critical_frame_times_ratio) {
        __sb.Append(", Critical_frame_times_ratio: ");
        __sb.Append(this.Critical_frame_times_ratio);
      }
      if (Device_model != null && __isset.device_model) {
        __sb.Append(", Device_model: ");
        __sb.Append(this.Device_model);
      }
      if (Android_device_name != null && __isset.android_device_name) {
        __sb.Append(", Android_device_name: ");
        __sb.Append(this.Android_device_name);
      }
      if (__isset.platform_id) {
        __sb.Append(", Platform_id: ");
        // Appends the enum member's name when the value has one, otherwise its number.
        __sb.Append(this.Platform_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Has the same effect as assigning PlayerId directly. It touches no presence bit because
    /// PlayerId is a required field without one.
    /// </summary>
    public void SetPlayerId(int playerId) {
        PlayerId = playerId;
    }
  }

}
