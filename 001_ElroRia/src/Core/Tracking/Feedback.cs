/*
 * Holds a player's written feedback as a Thrift tracking struct of nine numbered fields and
 * converts it to and from a Thrift protocol. Read assigns each field whose id and wire type match
 * a case and skips the rest until the stop marker. Write emits the same ids and types, so both
 * methods change together, and ToString gives a one-line text of all properties. Unlike
 * FacebookConnection, it has no PlayerId or SetPlayerId.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for a player's written feedback.
	/// </summary>
	[Serializable]
	public class Feedback : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ
	{
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		public int Client_timestamp { get; set; }
		public string Feedback_data { get; set; }
		public string Feedback_source_language_code { get; set; }
		/// <summary>
		/// Kept as the FeedbackSource enum and sent as its i32 number in field 9. Read's cast
		/// accepts any number, and FeedbackSource declares no named values, so ToString shows the
		/// number.
		/// </summary>
		public FeedbackSource Feedback_source_id { get; set; }

		/// <summary>
		/// Fields missing from the input keep their prior values. On a fresh instance, the text and
		/// language code stay null when they aren't sent.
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
				// A known id with the wrong wire type, such as field 7 sent as i32, is skipped and
				// leaves Feedback_data as it was.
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
						if (field.Type == TType.I32) { Client_timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 7:
						if (field.Type == TType.String) { Feedback_data = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { Feedback_source_language_code = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { Feedback_source_id = (FeedbackSource)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
			// Client_timestamp and Feedback_source_id are written even when 0. Feedback_data and
			// the language code are left out when null, so an empty feedback text goes out only as
			// an empty string.
			oprot.WriteStructBegin(new TStruct("Feedback"));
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
			oprot.WriteFieldBegin(new TField("client_timestamp", TType.I32, 6));
			oprot.WriteI32(Client_timestamp);
			oprot.WriteFieldEnd();
			if (Feedback_data != null)
			{
				oprot.WriteFieldBegin(new TField("feedback_data", TType.String, 7));
				oprot.WriteString(Feedback_data);
				oprot.WriteFieldEnd();
			}
			if (Feedback_source_language_code != null)
			{
				oprot.WriteFieldBegin(new TField("feedback_source_language_code", TType.String, 8));
				oprot.WriteString(Feedback_source_language_code);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("feedback_source_id", TType.I32, 9));
			oprot.WriteI32((int)Feedback_source_id);
			oprot.WriteFieldEnd();
			// The stop marker ends the reader's loop for this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists every property in field order; null strings add nothing after their labels.
		/// </summary>
		public override string ToString()
		{
			var __sb = new StringBuilder("Feedback(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", Feedback_data: ").Append(Feedback_data);
			__sb.Append(", Feedback_source_language_code: ").Append(Feedback_source_language_code);
			__sb.Append(", Feedback_source_id: ").Append(Feedback_source_id);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
