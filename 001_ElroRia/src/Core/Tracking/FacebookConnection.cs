/*
 * Holds the Facebook connection tracking event as a Thrift struct of ten numbered fields and moves
 * it to and from a Thrift protocol. Read takes each incoming field whose id and wire type match a
 * case and skips everything else until the stop marker. Write sends the same ids and types, so
 * both methods must change together. SetPlayerId assigns the same property as the PlayerId setter.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for a change of the player's Facebook connection.
	/// </summary>
	[Serializable]
	public class FacebookConnection : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		/// <summary>
		/// An i32 in field 6 here, unlike the string PlayerId of Connection; SetPlayerId writes to
		/// it too.
		/// </summary>
		public int PlayerId { get; set; }
		public string User_external_id { get; set; }
		public string Facebook_connection_state { get; set; }
		public int Timestamp { get; set; }
		public int Game_level { get; set; }

		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

		/// <summary>
		/// Absent fields keep their current values. A mismatched wire type is skipped; for example,
		/// field 9 sent as a string leaves Timestamp as it was.
		/// </summary>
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
						if (field.Type == TType.String) { User_external_id = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { Facebook_connection_state = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { Timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.I32) { Game_level = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					// Ids other than 1 to 10 are skipped, so fields this struct doesn't know are
					// ignored.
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
			// Int fields, PlayerId and Game_level among them, go out even when 0; only the two
			// strings can be left out.
			oprot.WriteStructBegin(new TStruct("FacebookConnection"));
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
			if (User_external_id != null)
			{
				oprot.WriteFieldBegin(new TField("user_external_id", TType.String, 7));
				oprot.WriteString(User_external_id);
				oprot.WriteFieldEnd();
			}
			if (Facebook_connection_state != null)
			{
				oprot.WriteFieldBegin(new TField("facebook_connection_state", TType.String, 8));
				oprot.WriteString(Facebook_connection_state);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("timestamp", TType.I32, 9));
			oprot.WriteI32(Timestamp);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("game_level", TType.I32, 10));
			oprot.WriteI32(Game_level);
			oprot.WriteFieldEnd();
			// Without the stop marker, Read's loop would not end at this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints every property in field order; a null string prints as nothing after its label.
		/// </summary>
		public override string ToString()
		{
			var __sb = new StringBuilder("FacebookConnection(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", User_external_id: ").Append(User_external_id);
			__sb.Append(", Facebook_connection_state: ").Append(Facebook_connection_state);
			__sb.Append(", Timestamp: ").Append(Timestamp);
			__sb.Append(", Game_level: ").Append(Game_level);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
