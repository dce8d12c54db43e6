/*
 * Holds one FPS and memory tracking sample and converts it to and from Thrift's field-tagged form.
 * The constructor presets EventId from FPSAndMemoryUsageConstants; the caller sets the other
 * fields, and SetPlayerId covers the player id. Read takes in fields until the stop marker. It
 * stores each of ids 1 to 17 only when the wire type matches and skips all others, so those keep
 * their previous values. Write always sends the int fields and sends the five string fields only
 * when they aren't null, then adds the stop marker. The FPS average, minimum, maximum and critical
 * frame ratio travel as text. The current FPS and the four memory figures travel as 32-bit ints.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace ElroRia.Infernals.Tracking
{
	/// <summary>
	/// Thrift struct for the FPS and memory statistics of one trigger, with the FPS values as text.
	/// </summary>
	[Serializable]
	public class FPSAndMemoryUsage : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		public FPSAndMemoryUsage()
		{
			// With the id preset, a new sample carries its event type without any further setup.
			// Only an I32 field 1 in Read replaces it.
			EventId = FPSAndMemoryUsageConstants.EVENT_ID;
		}

		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		public int PlayerId { get; set; }
		/// <summary>
		/// In this struct the timestamp has id 7 and the trigger name id 8, so the ids differ from
		/// the loading-time event even where the names match.
		/// </summary>
		public int Timestamp { get; set; }
		public string Client_trigger_name { get; set; }
		public int Fps { get; set; }
		/// <summary>
		/// These four values are strings, so their format, such as decimal places or separator, is
		/// whatever the caller produced. Read and Write pass them through unchanged.
		/// </summary>
		public string Fps_avg { get; set; }
		public string Fps_min { get; set; }
		public string Fps_max { get; set; }
		public string Critical_frame_times_ratio { get; set; }
		/// <summary>
		/// The memory figures are 32-bit ints, so values above int.MaxValue (2,147,483,647) cannot
		/// be held. The unit is left to whoever sets them.
		/// </summary>
		public int Memory_usage { get; set; }
		public int Memory_avg { get; set; }
		public int Memory_min { get; set; }
		public int Memory_max { get; set; }

		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Each pass handles one field: header, then value or skip, then field end. A stop-type
			// header ends the loop.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Fields are matched by id, not by position, so order on the wire doesn't matter.
				// A repeated id keeps the last value.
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
						if (field.Type == TType.I32) { Timestamp = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 8:
						if (field.Type == TType.String) { Client_trigger_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						// Field 9 is a plain int, unlike ids 10 to 13, so the current FPS is read
						// with ReadI32. A string sent here is skipped.
						if (field.Type == TType.I32) { Fps = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						if (field.Type == TType.String) { Fps_avg = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.String) { Fps_min = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.String) { Fps_max = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 13:
						// A wrong wire type is skipped, not converted. For example, a ratio sent
						// as I32 leaves Critical_frame_times_ratio as it was, null on a new
						// instance.
						if (field.Type == TType.String) { Critical_frame_times_ratio = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 14:
						if (field.Type == TType.I32) { Memory_usage = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 15:
						if (field.Type == TType.I32) { Memory_avg = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 16:
						if (field.Type == TType.I32) { Memory_min = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 17:
						if (field.Type == TType.I32) { Memory_max = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					default:
						// Ids outside 1 to 17 are skipped whole, so extra fields don't disturb the
						// ones that follow.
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
			oprot.WriteStructBegin(new TStruct("FPSAndMemoryUsage"));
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
			oprot.WriteFieldBegin(new TField("timestamp", TType.I32, 7));
			oprot.WriteI32(Timestamp);
			oprot.WriteFieldEnd();
			// Null strings are left out entirely, so the reader never sees that id. An empty
			// string is still written.
			if (Client_trigger_name != null)
			{
				oprot.WriteFieldBegin(new TField("client_trigger_name", TType.String, 8));
				oprot.WriteString(Client_trigger_name);
				oprot.WriteFieldEnd();
			}
			// Int fields are always written, so a zero FPS or memory value is still sent rather
			// than left out.
			oprot.WriteFieldBegin(new TField("fps", TType.I32, 9));
			oprot.WriteI32(Fps);
			oprot.WriteFieldEnd();
			if (Fps_avg != null)
			{
				oprot.WriteFieldBegin(new TField("fps_avg", TType.String, 10));
				oprot.WriteString(Fps_avg);
				oprot.WriteFieldEnd();
			}
			if (Fps_min != null)
			{
				oprot.WriteFieldBegin(new TField("fps_min", TType.String, 11));
				oprot.WriteString(Fps_min);
				oprot.WriteFieldEnd();
			}
			if (Fps_max != null)
			{
				oprot.WriteFieldBegin(new TField("fps_max", TType.String, 12));
				oprot.WriteString(Fps_max);
				oprot.WriteFieldEnd();
			}
			// The ratio is written only when set. A sample without it arrives with id 13 absent.
			if (Critical_frame_times_ratio != null)
			{
				oprot.WriteFieldBegin(new TField("critical_frame_times_ratio", TType.String, 13));
				oprot.WriteString(Critical_frame_times_ratio);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("memory_usage", TType.I32, 14));
			oprot.WriteI32(Memory_usage);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("memory_avg", TType.I32, 15));
			oprot.WriteI32(Memory_avg);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("memory_min", TType.I32, 16));
			oprot.WriteI32(Memory_min);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("memory_max", TType.I32, 17));
			oprot.WriteI32(Memory_max);
			oprot.WriteFieldEnd();
			// The stop marker closes the struct; Read's loop ends only on this marker.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Fields are listed in id order. A null string field shows nothing after its label,
			// since StringBuilder.Append ignores a null string.
			var __sb = new StringBuilder("FPSAndMemoryUsage(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Timestamp: ").Append(Timestamp);
			__sb.Append(", Client_trigger_name: ").Append(Client_trigger_name);
			__sb.Append(", Fps: ").Append(Fps);
			__sb.Append(", Fps_avg: ").Append(Fps_avg);
			__sb.Append(", Fps_min: ").Append(Fps_min);
			__sb.Append(", Fps_max: ").Append(Fps_max);
			__sb.Append(", Critical_frame_times_ratio: ").Append(Critical_frame_times_ratio);
			__sb.Append(", Memory_usage: ").Append(Memory_usage);
			__sb.Append(", Memory_avg: ").Append(Memory_avg);
			__sb.Append(", Memory_min: ").Append(Memory_min);
			__sb.Append(", Memory_max: ").Append(Memory_max);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
