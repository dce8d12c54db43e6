/*
 * Holds one loading-time tracking event and converts it to and from Thrift's field-tagged form.
 * The constructor presets EventId from LoadingTimesConstants, and the caller fills in the rest;
 * SetPlayerId sets only the player id. Read walks through the fields until the stop marker. It
 * stores each of ids 1 to 12 only when the wire type matches and skips everything else, so an
 * unknown or mistyped field leaves the old value in place. Write sends every int field, including
 * zeros, and each string field that isn't null. The stop marker it writes last is what ends Read's
 * loop.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace ElroRia.Infernals.Tracking
{
	/// <summary>
	/// Thrift struct for the time one screen or state took to load.
	/// </summary>
	[Serializable]
	public class EventLoadingTimes : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		public EventLoadingTimes()
		{
			// Presetting the id gives a new event its type at once. A Read that meets an I32 field
			// 1 overwrites it.
			EventId = LoadingTimesConstants.EVENT_ID;
		}

		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		public int PlayerId { get; set; }
		public string Gamestate_name { get; set; }
		public int Timestamp { get; set; }
		public int Loading_time_ms { get; set; }
		public PlatformType Platform_id { get; set; }
		public string Device_model { get; set; }
		public string Android_device_name { get; set; }

		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Each pass reads one field header, then either the value or a skip, then the field
			// end. Only the stop type leaves the loop.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Fields are matched by id, not by position, so they may arrive in any order. A
				// repeated id overwrites the earlier value.
				switch (field.ID)
				{
					case 1:
						// A known id with the wrong wire type is skipped, not read. For example,
						// field 1 sent as a string keeps the preset EventId.
						if (field.Type == TType.I32) { EventId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 2:
						if (field.Type == TType.I32) { GameId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 3:
						if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 4:
						if (field.Type == TType.I32) { InstanceId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 5:
						if (field.Type == TType.I32) { ZoneId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 6:
						if (field.Type == TType.I32) { PlayerId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.String) { Gamestate_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.I32) { Timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { Loading_time_ms = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						// The int is cast straight to PlatformType. A number with no named member
						// is kept as that raw value.
						if (field.Type == TType.I32) { Platform_id = (PlatformType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.String) { Device_model = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.String) { Android_device_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					default:
						// Ids outside 1 to 12 are skipped whole, so a struct with extra fields
						// still reads.
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Writes every field in id order; a null string is left out.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			oprot.WriteStructBegin(new TStruct("EventLoadingTimes"));
			oprot.WriteFieldBegin(new TField("eventId", TType.I32, 1));
			oprot.WriteI32(EventId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("gameId", TType.I32, 2));
			oprot.WriteI32(GameId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("networkId", TType.I32, 3));
			oprot.WriteI32(NetworkId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("instanceId", TType.I32, 4));
			oprot.WriteI32(InstanceId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("zoneId", TType.I32, 5));
			oprot.WriteI32(ZoneId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("playerId", TType.I32, 6));
			oprot.WriteI32(PlayerId);
			oprot.WriteFieldEnd();
			// A null string is left out entirely, so a reader never sees id 7 and keeps its own
			// value. An empty string is still written.
			if (Gamestate_name != null)
			{
				oprot.WriteFieldBegin(new TField("gamestate_name", TType.String, 7));
				oprot.WriteString(Gamestate_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("timestamp", TType.I32, 8));
			oprot.WriteI32(Timestamp);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("loading_time_ms", TType.I32, 9));
			oprot.WriteI32(Loading_time_ms);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("platform_id", TType.I32, 10));
			// The platform goes out as its underlying int, the same form that Read casts back.
			oprot.WriteI32((int)Platform_id);
			oprot.WriteFieldEnd();
			if (Device_model != null)
			{
				oprot.WriteFieldBegin(new TField("device_model", TType.String, 11));
				oprot.WriteString(Device_model);
				oprot.WriteFieldEnd();
			}
			if (Android_device_name != null)
			{
				oprot.WriteFieldBegin(new TField("android_device_name", TType.String, 12));
				oprot.WriteString(Android_device_name);
				oprot.WriteFieldEnd();
			}
			// The stop marker closes the struct; Read stops only when it reaches this marker.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Fields are listed in id order. A null string adds nothing after its label, since
			// StringBuilder.Append ignores a null string.
			var __sb = new StringBuilder("EventLoadingTimes(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Gamestate_name: ").Append(Gamestate_name);
			__sb.Append(", Timestamp: ").Append(Timestamp);
			__sb.Append(", Loading_time_ms: ").Append(Loading_time_ms);
			__sb.Append(", Platform_id: ").Append(Platform_id);
			__sb.Append(", Device_model: ").Append(Device_model);
			__sb.Append(", Android_device_name: ").Append(Android_device_name);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
