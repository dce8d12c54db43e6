/*
 * Holds one client funnel tracking event and moves it through Thrift. The constructor presets
 * EventId, Read fills the properties from an input protocol by field id, Write emits them under
 * the same ids in ascending order, and ToString renders them as text. Ids 1 to 20 follow the
 * property order. Strings are optional on the wire; the integers, the device enum and the double
 * session length are always written. Changing an id or type in Read or Write without the other
 * breaks the round trip for that field.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for the client funnel event: one step of the client's way from start to play.
	/// </summary>
	[Serializable]
	public class ClientFunnel : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ
	{
		/// <summary>
		/// Presets the event id so a new event carries it without the caller setting it; Read or a
		/// later assignment can still replace it.
		/// </summary>
		public ClientFunnel()
		{
			EventId = ClientFunnelConstants.EVENT_ID;
		}

		/// <summary>
		/// Starts at ClientFunnelConstants.EVENT_ID rather than 0.
		/// </summary>
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		/// <summary>
		/// Optional string fields like this one are left out of Write when null.
		/// </summary>
		public string Account_hash { get; set; }
		/// <summary>
		/// A plain 32-bit integer; every value, 0 included, is always written.
		/// </summary>
		public int Client_timestamp { get; set; }
		public string Client_version { get; set; }
		public string Client_language_code { get; set; }
		public string Connection_type_name { get; set; }
		/// <summary>
		/// Stored as an enum but carried on the wire as its 32-bit integer value.
		/// </summary>
		public DeviceType Device_id { get; set; }
		public string Device_language_code { get; set; }
		public int Gamestate_count_session { get; set; }
		public string Gamestate_name { get; set; }
		public string Install_source_name { get; set; }
		public int Platform_id { get; set; }
		public int Session_count { get; set; }
		/// <summary>
		/// The only double field, sent with the Thrift Double type under id 18.
		/// </summary>
		public double Session_length_ms { get; set; }
		public string Session_type_name { get; set; }
		public int Website_id { get; set; }

		/// <summary>
		/// Fields absent from the input keep their current values, including the preset EventId.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Fields are handled one at a time, in whatever order they arrive, until the Stop
			// marker.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Each case accepts only the Thrift type that Write uses for that id; any other
				// type is skipped, so mismatched data never overwrites a property.
				switch (field.ID)
				{
					case 1:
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
						if (field.Type == TType.String) { Account_hash = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.I32) { Client_timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { Client_version = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.String) { Client_language_code = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.String) { Connection_type_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						// The integer is cast without a range check, so a value such as 99 that
						// names no DeviceType member is kept as (DeviceType)99.
						if (field.Type == TType.I32) { Device_id = (DeviceType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.String) { Device_language_code = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 13:
						if (field.Type == TType.I32) { Gamestate_count_session = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 14:
						if (field.Type == TType.String) { Gamestate_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 15:
						if (field.Type == TType.String) { Install_source_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 16:
						if (field.Type == TType.I32) { Platform_id = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 17:
						if (field.Type == TType.I32) { Session_count = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 18:
						// A session length sent as I32 instead of Double is skipped, leaving
						// Session_length_ms unchanged.
						if (field.Type == TType.Double) { Session_length_ms = iprot.ReadDouble(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 19:
						if (field.Type == TType.String) { Session_type_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 20:
						if (field.Type == TType.I32) { Website_id = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					// Unknown ids such as 21 are skipped, so their data is consumed and the next
					// field can be read.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Every field, whether read or skipped, is closed before the next one.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Writes every field in id order; a null string is left out.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			oprot.WriteStructBegin(new TStruct("ClientFunnel"));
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
			// When this is null, id 6 is missing from the output; Read tolerates the gap because
			// it matches fields by id.
			if (Account_hash != null)
			{
				oprot.WriteFieldBegin(new TField("account_hash", TType.String, 6));
				oprot.WriteString(Account_hash);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("client_timestamp", TType.I32, 7));
			oprot.WriteI32(Client_timestamp);
			oprot.WriteFieldEnd();
			if (Client_version != null)
			{
				oprot.WriteFieldBegin(new TField("client_version", TType.String, 8));
				oprot.WriteString(Client_version);
				oprot.WriteFieldEnd();
			}
			if (Client_language_code != null)
			{
				oprot.WriteFieldBegin(new TField("client_language_code", TType.String, 9));
				oprot.WriteString(Client_language_code);
				oprot.WriteFieldEnd();
			}
			if (Connection_type_name != null)
			{
				oprot.WriteFieldBegin(new TField("connection_type_name", TType.String, 10));
				oprot.WriteString(Connection_type_name);
				oprot.WriteFieldEnd();
			}
			// The enum is written as its integer value, matching the cast back in Read.
			oprot.WriteFieldBegin(new TField("device_id", TType.I32, 11));
			oprot.WriteI32((int)Device_id);
			oprot.WriteFieldEnd();
			if (Device_language_code != null)
			{
				oprot.WriteFieldBegin(new TField("device_language_code", TType.String, 12));
				oprot.WriteString(Device_language_code);
				oprot.WriteFieldEnd();
			}
			// This is written even when 0, so a reader cannot tell an unset count from a real
			// zero.
			oprot.WriteFieldBegin(new TField("gamestate_count_session", TType.I32, 13));
			oprot.WriteI32(Gamestate_count_session);
			oprot.WriteFieldEnd();
			if (Gamestate_name != null)
			{
				oprot.WriteFieldBegin(new TField("gamestate_name", TType.String, 14));
				oprot.WriteString(Gamestate_name);
				oprot.WriteFieldEnd();
			}
			if (Install_source_name != null)
			{
				oprot.WriteFieldBegin(new TField("install_source_name", TType.String, 15));
				oprot.WriteString(Install_source_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("platform_id", TType.I32, 16));
			oprot.WriteI32(Platform_id);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("session_count", TType.I32, 17));
			oprot.WriteI32(Session_count);
			oprot.WriteFieldEnd();
			// Written with the Double type so that Read's type check for id 18 accepts it.
			oprot.WriteFieldBegin(new TField("session_length_ms", TType.Double, 18));
			oprot.WriteDouble(Session_length_ms);
			oprot.WriteFieldEnd();
			if (Session_type_name != null)
			{
				oprot.WriteFieldBegin(new TField("session_type_name", TType.String, 19));
				oprot.WriteString(Session_type_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("website_id", TType.I32, 20));
			oprot.WriteI32(Website_id);
			oprot.WriteFieldEnd();
			// The Stop marker ends the field loop in Read.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Lists all twenty properties; a null string appends nothing, and Device_id shows as
			// its member name or, if it names no member, as a number.
			var __sb = new StringBuilder("ClientFunnel(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", Account_hash: ").Append(Account_hash);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", Client_version: ").Append(Client_version);
			__sb.Append(", Client_language_code: ").Append(Client_language_code);
			__sb.Append(", Connection_type_name: ").Append(Connection_type_name);
			__sb.Append(", Device_id: ").Append(Device_id);
			__sb.Append(", Device_language_code: ").Append(Device_language_code);
			__sb.Append(", Gamestate_count_session: ").Append(Gamestate_count_session);
			__sb.Append(", Gamestate_name: ").Append(Gamestate_name);
			__sb.Append(", Install_source_name: ").Append(Install_source_name);
			__sb.Append(", Platform_id: ").Append(Platform_id);
			__sb.Append(", Session_count: ").Append(Session_count);
			__sb.Append(", Session_length_ms: ").Append(Session_length_ms);
			__sb.Append(", Session_type_name: ").Append(Session_type_name);
			__sb.Append(", Website_id: ").Append(Website_id);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
