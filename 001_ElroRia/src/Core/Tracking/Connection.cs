/*
 * Holds one connection tracking event as a Thrift struct of 21 numbered fields and converts it to
 * and from a Thrift protocol. Read walks the incoming fields until the stop marker and assigns
 * each one whose id and wire type match a case, skipping the rest. Write emits the same ids with
 * the same types, so the two methods must change together whenever a field is added, renumbered or
 * retyped. ToString gives a one-line text of every property.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for the connection event, sent when the connection starts and again after 60 s and 120 s.
	/// </summary>
	[Serializable]
	public class Connection : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ
	{
		/// <summary>
		/// Plain auto-properties with no checks: ints start at 0 and strings at null until they are
		/// set or read.
		/// </summary>
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		/// <summary>
		/// PlayerId is a string here and travels as field 6 of string type, while
		/// FacebookConnection and GamePaymentshopClick carry an i32 field 6 under the same name, so
		/// the values aren't interchangeable.
		/// </summary>
		public string PlayerId { get; set; }
		public string Lang { get; set; }
		public int ConTime { get; set; }
		public string RoundTime { get; set; }
		public int Downloadrate { get; set; }
		public int Bluebox { get; set; }
		public int Delay { get; set; }
		public int ClientTimeZone { get; set; }
		public string AccountHash { get; set; }
		/// <summary>
		/// Kept as the DeviceType enum but sent as its underlying i32 number in field 15; the cast
		/// in Read accepts any number, including ones DeviceType doesn't name.
		/// </summary>
		public DeviceType DeviceId { get; set; }
		public int StoreId { get; set; }
		public string ConnectionType { get; set; }
		public string Referrer { get; set; }
		public int Client_timestamp { get; set; }
		public string Cid { get; set; }
		public string Tid { get; set; }

		/// <summary>
		/// Fills this object from a struct on the protocol, which must be positioned at the
		/// struct's start. Fields absent from the input are not touched, so a reused instance keeps
		/// its earlier values and a fresh one keeps 0 or null.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// The loop has no other exit: it ends only when ReadFieldBegin returns a field of type
			// Stop.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Dispatch is by numeric id, not by name. A known id with an unexpected wire type
				// is skipped, not read; for example, id 6 arriving as i32 leaves PlayerId
				// unchanged. Unknown ids fall to default and are skipped, so extra fields from a
				// sender are ignored.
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
						if (field.Type == TType.String) { PlayerId = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.String) { Lang = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.I32) { ConTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.String) { RoundTime = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.I32) { Downloadrate = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.I32) { Bluebox = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.I32) { Delay = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 13:
						if (field.Type == TType.I32) { ClientTimeZone = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 14:
						if (field.Type == TType.String) { AccountHash = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 15:
						if (field.Type == TType.I32) { DeviceId = (DeviceType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 16:
						if (field.Type == TType.I32) { StoreId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 17:
						if (field.Type == TType.String) { ConnectionType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 18:
						if (field.Type == TType.String) { Referrer = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 19:
						if (field.Type == TType.I32) { Client_timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 20:
						if (field.Type == TType.String) { Cid = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 21:
						if (field.Type == TType.String) { Tid = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Runs after every field, whether it was read or skipped, so each ReadFieldBegin
				// is paired with an end.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Writes every field in id order; a null string is left out.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			// Ids and types here must match the cases in Read. Int fields such as ConTime or
			// Client_timestamp go out even when 0, so a receiver can't tell 0 from unset; an empty
			// string, unlike null, is written.
			oprot.WriteStructBegin(new TStruct("Connection"));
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
			if (PlayerId != null)
			{
				oprot.WriteFieldBegin(new TField("playerId", TType.String, 6));
				oprot.WriteString(PlayerId);
				oprot.WriteFieldEnd();
			}
			if (Lang != null)
			{
				oprot.WriteFieldBegin(new TField("lang", TType.String, 7));
				oprot.WriteString(Lang);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("conTime", TType.I32, 8));
			oprot.WriteI32(ConTime);
			oprot.WriteFieldEnd();
			if (RoundTime != null)
			{
				oprot.WriteFieldBegin(new TField("roundTime", TType.String, 9));
				oprot.WriteString(RoundTime);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("downloadrate", TType.I32, 10));
			oprot.WriteI32(Downloadrate);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("bluebox", TType.I32, 11));
			oprot.WriteI32(Bluebox);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("delay", TType.I32, 12));
			oprot.WriteI32(Delay);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("clientTimeZone", TType.I32, 13));
			oprot.WriteI32(ClientTimeZone);
			oprot.WriteFieldEnd();
			if (AccountHash != null)
			{
				oprot.WriteFieldBegin(new TField("accountHash", TType.String, 14));
				oprot.WriteString(AccountHash);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("deviceId", TType.I32, 15));
			// The cast sends the enum's number, and Read turns it back with the matching cast.
			oprot.WriteI32((int)DeviceId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("storeId", TType.I32, 16));
			oprot.WriteI32(StoreId);
			oprot.WriteFieldEnd();
			if (ConnectionType != null)
			{
				oprot.WriteFieldBegin(new TField("connectionType", TType.String, 17));
				oprot.WriteString(ConnectionType);
				oprot.WriteFieldEnd();
			}
			if (Referrer != null)
			{
				oprot.WriteFieldBegin(new TField("referrer", TType.String, 18));
				oprot.WriteString(Referrer);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("client_timestamp", TType.I32, 19));
			oprot.WriteI32(Client_timestamp);
			oprot.WriteFieldEnd();
			if (Cid != null)
			{
				oprot.WriteFieldBegin(new TField("cid", TType.String, 20));
				oprot.WriteString(Cid);
				oprot.WriteFieldEnd();
			}
			if (Tid != null)
			{
				oprot.WriteFieldBegin(new TField("tid", TType.String, 21));
				oprot.WriteString(Tid);
				oprot.WriteFieldEnd();
			}
			// The stop marker is what ends the reader's field loop; WriteStructEnd closes the
			// struct begun above.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds text such as "Connection(EventId: 5, GameId: 2, ...)" with every property in
		/// field order. A null string adds nothing after its label, so null and empty look alike.
		/// DeviceId shows its enum name, or the bare number when DeviceType has no name for it.
		/// </summary>
		public override string ToString()
		{
			var __sb = new StringBuilder("Connection(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Lang: ").Append(Lang);
			__sb.Append(", ConTime: ").Append(ConTime);
			__sb.Append(", RoundTime: ").Append(RoundTime);
			__sb.Append(", Downloadrate: ").Append(Downloadrate);
			__sb.Append(", Bluebox: ").Append(Bluebox);
			__sb.Append(", Delay: ").Append(Delay);
			__sb.Append(", ClientTimeZone: ").Append(ClientTimeZone);
			__sb.Append(", AccountHash: ").Append(AccountHash);
			__sb.Append(", DeviceId: ").Append(DeviceId);
			__sb.Append(", StoreId: ").Append(StoreId);
			__sb.Append(", ConnectionType: ").Append(ConnectionType);
			__sb.Append(", Referrer: ").Append(Referrer);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", Cid: ").Append(Cid);
			__sb.Append(", Tid: ").Append(Tid);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
