/*
 * Holds one user-data tracking event and moves it to and from a Thrift protocol. It carries six
 * shared id properties plus Facebook_id, Full_name, Is_account_verified and
 * Facebook_business_token. Write sends ids 1 to 10 in order, writing the ints always and the
 * strings only when non-null, then a stop marker. Read loops over field headers until that marker,
 * assigns the properties whose id and wire type match, and skips the rest. ToString prints all ten
 * properties, the token among them.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for the player's Facebook user data.
	/// </summary>
	[Serializable]
	public class UserData : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		/// <summary>
		/// Ids follow declaration order, from EventId at 1 through Facebook_business_token at 10.
		/// </summary>
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		public int PlayerId { get; set; }
		public string Facebook_id { get; set; }
		public string Full_name { get; set; }
		/// <summary>
		/// Is_account_verified is an int rather than a bool and is sent as whatever number it
		/// holds.
		/// </summary>
		public int Is_account_verified { get; set; }
		public string Facebook_business_token { get; set; }

		/// <summary>
		/// Assigns PlayerId, which Write sends as field 6.
		/// </summary>
		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Only a Stop header ends the loop; properties whose ids never arrive keep their
			// current values, which are 0 or null on a fresh instance.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// A type mismatch, such as field 9 arriving as a String, is skipped, so
				// Is_account_verified stays unchanged and the next header lines up.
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
						if (field.Type == TType.String) { Facebook_id = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { Full_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { Is_account_verified = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.String) { Facebook_business_token = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					// Ids above 10, or otherwise unknown, are skipped whole.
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
			// Ints are always written, so a zero cannot be told apart from unset; any of the three
			// string fields can be kept off the wire by leaving it null.
			oprot.WriteStructBegin(new TStruct("UserData"));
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
			if (Facebook_id != null)
			{
				oprot.WriteFieldBegin(new TField("facebook_id", TType.String, 7));
				oprot.WriteString(Facebook_id);
				oprot.WriteFieldEnd();
			}
			if (Full_name != null)
			{
				oprot.WriteFieldBegin(new TField("full_name", TType.String, 8));
				oprot.WriteString(Full_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("is_account_verified", TType.I32, 9));
			oprot.WriteI32(Is_account_verified);
			oprot.WriteFieldEnd();
			// An empty token string is still written; only null keeps field 10 off the wire.
			if (Facebook_business_token != null)
			{
				oprot.WriteFieldBegin(new TField("facebook_business_token", TType.String, 10));
				oprot.WriteString(Facebook_business_token);
				oprot.WriteFieldEnd();
			}
			// The stop marker ends Read's loop; without it a reader would run into the bytes after
			// this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Every property is appended, Facebook_business_token included, and a null string
			// appends nothing.
			var __sb = new StringBuilder("UserData(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Facebook_id: ").Append(Facebook_id);
			__sb.Append(", Full_name: ").Append(Full_name);
			__sb.Append(", Is_account_verified: ").Append(Is_account_verified);
			__sb.Append(", Facebook_business_token: ").Append(Facebook_business_token);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
