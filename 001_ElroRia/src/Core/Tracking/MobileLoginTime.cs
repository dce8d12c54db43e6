/*
 * Holds the login time tracking event as a Thrift struct of nineteen numbered fields and converts
 * it to and from a Thrift protocol. Read walks the fields until the stop marker, assigning those
 * whose id and wire type match a case and skipping the rest. Write emits the same ids and types in
 * id order, so both must change together. ToString gives a one-line text of all properties. Three
 * values are strings; the rest, apart from the DeviceType enum, are plain i32 numbers.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for the login time event: how long the first login took and what was downloaded for it.
	/// </summary>
	[Serializable]
	public class MobileLoginTime : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ
	{
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		/// <summary>
		/// Field 6 here; Connection sends a property of the same name as field 14, so ids differ
		/// between events even for shared names.
		/// </summary>
		public string AccountHash { get; set; }
		public string Lang { get; set; }
		/// <summary>
		/// Kept as DeviceType but sent as its i32 number in field 8; Read's cast accepts numbers
		/// that DeviceType doesn't name.
		/// </summary>
		public DeviceType DeviceId { get; set; }
		public int StoreId { get; set; }
		public int Client_timestamp { get; set; }
		/// <summary>
		/// LoginTime and LoginTimeMs are separate i32 fields, 11 and 12. Nothing here derives one
		/// from the other, so each holds only what the caller set or what was read.
		/// </summary>
		public int LoginTime { get; set; }
		public int LoginTimeMs { get; set; }
		/// <summary>
		/// The four download counters and DownloadRate are i32, so a value above 2,147,483,647
		/// can't be held. A caller narrowing a larger long gets an exception with a checked cast
		/// and a wrapped negative number with an unchecked one.
		/// </summary>
		public int DownloadContentSizeExternal { get; set; }
		public int DownloadContentSizeLocal { get; set; }
		public int DownloadContentAmountExternal { get; set; }
		public int DownloadContentAmountLocal { get; set; }
		public int DownloadRate { get; set; }
		public string ConnectionType { get; set; }
		/// <summary>
		/// A plain int with no enum behind it; any value round-trips unchanged.
		/// </summary>
		public int SessionTypeId { get; set; }

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// A known id with the wrong wire type is skipped; for example, field 11 sent as a
				// string leaves LoginTime unchanged. Ids above 19 fall to default and are skipped
				// too.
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
						if (field.Type == TType.String) { AccountHash = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.String) { Lang = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.I32) { DeviceId = (DeviceType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { StoreId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.I32) { Client_timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.I32) { LoginTime = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.I32) { LoginTimeMs = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 13:
						if (field.Type == TType.I32) { DownloadContentSizeExternal = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 14:
						if (field.Type == TType.I32) { DownloadContentSizeLocal = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 15:
						if (field.Type == TType.I32) { DownloadContentAmountExternal = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 16:
						if (field.Type == TType.I32) { DownloadContentAmountLocal = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 17:
						if (field.Type == TType.I32) { DownloadRate = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 18:
						if (field.Type == TType.String) { ConnectionType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 19:
						if (field.Type == TType.I32) { SessionTypeId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Called for read and skipped fields alike, so each ReadFieldBegin is paired with
				// an end.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Writes every field in id order; a null string is left out.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			// All sixteen number fields are written even when 0, so a receiver can't tell an
			// unmeasured count from a real zero. AccountHash, Lang and ConnectionType are left out
			// only when null.
			oprot.WriteStructBegin(new TStruct("MobileLoginTime"));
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
			if (AccountHash != null)
			{
				oprot.WriteFieldBegin(new TField("accountHash", TType.String, 6));
				oprot.WriteString(AccountHash);
				oprot.WriteFieldEnd();
			}
			if (Lang != null)
			{
				oprot.WriteFieldBegin(new TField("lang", TType.String, 7));
				oprot.WriteString(Lang);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("deviceId", TType.I32, 8));
			// The cast sends the enum's number, matching the cast back to DeviceType in Read.
			oprot.WriteI32((int)DeviceId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("storeId", TType.I32, 9));
			oprot.WriteI32(StoreId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("client_timestamp", TType.I32, 10));
			oprot.WriteI32(Client_timestamp);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("loginTime", TType.I32, 11));
			oprot.WriteI32(LoginTime);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("loginTimeMs", TType.I32, 12));
			oprot.WriteI32(LoginTimeMs);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("downloadContentSizeExternal", TType.I32, 13));
			oprot.WriteI32(DownloadContentSizeExternal);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("downloadContentSizeLocal", TType.I32, 14));
			oprot.WriteI32(DownloadContentSizeLocal);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("downloadContentAmountExternal", TType.I32, 15));
			oprot.WriteI32(DownloadContentAmountExternal);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("downloadContentAmountLocal", TType.I32, 16));
			oprot.WriteI32(DownloadContentAmountLocal);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("downloadRate", TType.I32, 17));
			oprot.WriteI32(DownloadRate);
			oprot.WriteFieldEnd();
			if (ConnectionType != null)
			{
				oprot.WriteFieldBegin(new TField("connectionType", TType.String, 18));
				oprot.WriteString(ConnectionType);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("sessionTypeId", TType.I32, 19));
			oprot.WriteI32(SessionTypeId);
			oprot.WriteFieldEnd();
			// The stop marker ends the reader's loop; WriteStructEnd closes the struct begun
			// above.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists every property in field order, for example "MobileLoginTime(EventId: 3, ...)".
		/// Null strings add nothing after their labels, and DeviceId shows its enum name or its
		/// bare number.
		/// </summary>
		public override string ToString()
		{
			var __sb = new StringBuilder("MobileLoginTime(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", AccountHash: ").Append(AccountHash);
			__sb.Append(", Lang: ").Append(Lang);
			__sb.Append(", DeviceId: ").Append(DeviceId);
			__sb.Append(", StoreId: ").Append(StoreId);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", LoginTime: ").Append(LoginTime);
			__sb.Append(", LoginTimeMs: ").Append(LoginTimeMs);
			__sb.Append(", DownloadContentSizeExternal: ").Append(DownloadContentSizeExternal);
			__sb.Append(", DownloadContentSizeLocal: ").Append(DownloadContentSizeLocal);
			__sb.Append(", DownloadContentAmountExternal: ").Append(DownloadContentAmountExternal);
			__sb.Append(", DownloadContentAmountLocal: ").Append(DownloadContentAmountLocal);
			__sb.Append(", DownloadRate: ").Append(DownloadRate);
			__sb.Append(", ConnectionType: ").Append(ConnectionType);
			__sb.Append(", SessionTypeId: ").Append(SessionTypeId);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
