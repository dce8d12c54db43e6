/*
 * Holds a payment shop click as a Thrift tracking struct of twelve numbered fields and converts it
 * to and from a Thrift protocol. Read walks the incoming fields until the stop marker, assigning
 * those whose id and wire type match a case and skipping the rest. Write emits the same ids and
 * types, so the two must be kept in step. SetPlayerId sets the same i32 PlayerId as the property
 * setter.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for a click that opens the payment shop.
	/// </summary>
	[Serializable]
	public class GamePaymentshopClick : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		/// <summary>
		/// An i32 in field 6, as in FacebookConnection, unlike the string PlayerId of Connection.
		/// </summary>
		public int PlayerId { get; set; }
		public int Client_timestamp { get; set; }
		public string SessionId { get; set; }
		/// <summary>
		/// A plain int with no enum behind it, so any value is written and read back unchanged.
		/// </summary>
		public int ClickSourceId { get; set; }
		public int StoreId { get; set; }
		/// <summary>
		/// Kept as DeviceType but sent as its i32 number in field 11; Read's cast keeps numbers
		/// that DeviceType doesn't name.
		/// </summary>
		public DeviceType DeviceId { get; set; }
		public string ConnectionType { get; set; }

		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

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
				// Dispatch is by id. For example, field 8 arriving as i32 is skipped and leaves
				// SessionId unchanged, and ids above 12 are skipped entirely.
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
						if (field.Type == TType.I32) { PlayerId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.I32) { Client_timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { SessionId = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { ClickSourceId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.I32) { StoreId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.I32) { DeviceId = (DeviceType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.String) { ConnectionType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					default:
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
			// PlayerId, ClickSourceId, StoreId and DeviceId go out even when 0; only SessionId and
			// ConnectionType are left out, and only when they are null.
			oprot.WriteStructBegin(new TStruct("GamePaymentshopClick"));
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
			oprot.WriteFieldBegin(new TField("client_timestamp", TType.I32, 7));
			oprot.WriteI32(Client_timestamp);
			oprot.WriteFieldEnd();
			if (SessionId != null)
			{
				oprot.WriteFieldBegin(new TField("sessionId", TType.String, 8));
				oprot.WriteString(SessionId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("clickSourceId", TType.I32, 9));
			oprot.WriteI32(ClickSourceId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("storeId", TType.I32, 10));
			oprot.WriteI32(StoreId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("deviceId", TType.I32, 11));
			oprot.WriteI32((int)DeviceId);
			oprot.WriteFieldEnd();
			if (ConnectionType != null)
			{
				oprot.WriteFieldBegin(new TField("connectionType", TType.String, 12));
				oprot.WriteString(ConnectionType);
				oprot.WriteFieldEnd();
			}
			// The stop marker is what lets Read's loop end.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Gives every property in field order, DeviceId by its enum name or bare number, and null
		/// strings as nothing after their labels.
		/// </summary>
		public override string ToString()
		{
			var __sb = new StringBuilder("GamePaymentshopClick(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", SessionId: ").Append(SessionId);
			__sb.Append(", ClickSourceId: ").Append(ClickSourceId);
			__sb.Append(", StoreId: ").Append(StoreId);
			__sb.Append(", DeviceId: ").Append(DeviceId);
			__sb.Append(", ConnectionType: ").Append(ConnectionType);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
