/*
 * Carries one battle-action tracking event as a Thrift struct and moves it to and from a TProtocol
 * stream. Ten of its fourteen numbered fields are required; the three action fields and the
 * platform ID are optional and tracked by __isset flags that their setters raise. Read loads the
 * properties and rejects the event if any required field is missing. Write sends required fields
 * every time and optional ones only when flagged, and ToString mirrors Write. Reset clears every
 * presence flag so the same instance can be reused without resending old optional values, and
 * Environment is left out of all these conversions.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Thrift.Protocol;

namespace ElroRia.Infernals.Tracking
{
	[Serializable]
	public class EventBattleActions : TAbstractBase, TBase, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.IGameTrackingEvent, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.IBattleTracking, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventID, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventINGZ, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventPINGZ, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.IResetable
	{
		/// <summary>
		/// Backing fields for the optional values; assignments go through setters that mark the
		/// matching __isset flag, so a field counts as present once assigned, even with 0.
		/// </summary>
		private int _action_from;
		private int _action_acts_on;
		private int _action_damage;
		private PlatformType _platform_id;
		/// <summary>
		/// Presence flags read by Write and ToString. Only Reset returns them to false; Read does
		/// not clear them first, so flags raised before a Read carry over into it.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool action_from;
			public bool action_acts_on;
			public bool action_damage;
			public bool platform_id;
		}

		/// <summary>
		/// Defaults EventId to 930; the full constructor then overwrites it with its own argument.
		/// </summary>
		public EventBattleActions() {
			this.EventId = 930;
		}

		/// <summary>
		/// Assigns all ten required fields and none of the optional ones, so a freshly constructed
		/// event writes only fields 1 to 9 and 13.
		/// </summary>
		public EventBattleActions(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, string battle_uuid, string battle_action, int wave, string client_version) : this() {
			this.EventId = eventId;
			this.PlayerId = playerId;
			this.InstanceId = instanceId;
			this.NetworkId = networkId;
			this.GameId = gameId;
			this.ZoneId = zoneId;
			this.Battle_uuid = battle_uuid;
			this.Battle_action = battle_action;
			this.Wave = wave;
			this.Client_version = client_version;
		}

		public int EventId { get; set; }

		/// <summary>
		/// In this class PlayerId is a required plain property with no presence flag, unlike the
		/// optional PlayerId in ClientError.
		/// </summary>
		public int PlayerId { get; set; }

		public int InstanceId { get; set; }

		public int NetworkId { get; set; }

		public int GameId { get; set; }

		public int ZoneId { get; set; }

		public string Battle_uuid { get; set; }

		public string Battle_action { get; set; }

		public int Wave { get; set; }

		/// <summary>
		/// Example: setting Action_from to 3 makes Write emit field 10 with value 3; left unset,
		/// field 10 is omitted and ToString drops it too.
		/// </summary>
		public int Action_from
		{
			get
			{
				return _action_from;
			}
			set
			{
				__isset.action_from = true;
				this._action_from = value;
			}
		}

		public int Action_acts_on
		{
			get
			{
				return _action_acts_on;
			}
			set
			{
				__isset.action_acts_on = true;
				this._action_acts_on = value;
			}
		}

		public int Action_damage
		{
			get
			{
				return _action_damage;
			}
			set
			{
				__isset.action_damage = true;
				this._action_damage = value;
			}
		}

		public string Client_version { get; set; }

		/// <summary>
		/// Optional in this struct, so Write sends field 14 only after this setter has run; an
		/// integer read from the stream is cast to PlatformType without a range check.
		/// </summary>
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
		/// Reads fields until Stop, keeps only those whose ID and wire type both match, and skips
		/// everything else, including unknown IDs. Properties are assigned as fields arrive, so a
		/// thrown exception can leave the instance partly updated.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			// Local flags for the ten required fields; the four optional ones rely on __isset,
			// which their setters update during the loop.
			bool isset_eventId = false;
			bool isset_playerId = false;
			bool isset_instanceId = false;
			bool isset_networkId = false;
			bool isset_gameId = false;
			bool isset_zoneId = false;
			bool isset_battle_uuid = false;
			bool isset_battle_action = false;
			bool isset_wave = false;
			bool isset_client_version = false;
			TField field;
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
						if (field.Type == TType.I32) {
							EventId = iprot.ReadI32();
							isset_eventId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							PlayerId = iprot.ReadI32();
							isset_playerId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							InstanceId = iprot.ReadI32();
							isset_instanceId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32) {
							NetworkId = iprot.ReadI32();
							isset_networkId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							GameId = iprot.ReadI32();
							isset_gameId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32) {
							ZoneId = iprot.ReadI32();
							isset_zoneId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String) {
							Battle_uuid = iprot.ReadString();
							isset_battle_uuid = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String) {
							Battle_action = iprot.ReadString();
							isset_battle_action = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32) {
							Wave = iprot.ReadI32();
							isset_wave = true;
						} else { 
							// A required field with an unexpected wire type is skipped and its
							// flag stays false, which fails the presence check later; for example,
							// wave sent as a string leaves Wave unchanged and ends in
							// INVALID_DATA.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32) {
							// No local flag here: field 10 is optional, and a mismatched type just
							// leaves Action_from and its flag as they were.
							Action_from = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32) {
							Action_acts_on = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32) {
							Action_damage = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.String) {
							Client_version = iprot.ReadString();
							isset_client_version = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.I32) {
							Platform_id = (PlatformType)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped so streams with extra fields still parse.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Checked only after ReadStructEnd, so the whole struct is consumed before a missing
			// required field raises INVALID_DATA; the error is the same for each field.
			if (!isset_eventId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_playerId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_instanceId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_networkId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_gameId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_zoneId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_battle_uuid)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_battle_action)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_wave)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_client_version)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
		}

		/// <summary>
		/// Writes in ascending field ID order with one reused TField and finishes with a Stop
		/// marker, which the reader's loop relies on.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("EventBattleActions");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "eventId";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EventId);
			oprot.WriteFieldEnd();
			field.Name = "playerId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(PlayerId);
			oprot.WriteFieldEnd();
			field.Name = "instanceId";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(InstanceId);
			oprot.WriteFieldEnd();
			field.Name = "networkId";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NetworkId);
			oprot.WriteFieldEnd();
			field.Name = "gameId";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(GameId);
			oprot.WriteFieldEnd();
			field.Name = "zoneId";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ZoneId);
			oprot.WriteFieldEnd();
			field.Name = "battle_uuid";
			field.Type = TType.String;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Battle_uuid);
			oprot.WriteFieldEnd();
			field.Name = "battle_action";
			field.Type = TType.String;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Battle_action);
			oprot.WriteFieldEnd();
			field.Name = "wave";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Wave);
			oprot.WriteFieldEnd();
			// Optional action fields go out only when flagged; after Reset they are left out even
			// though their backing values remain.
			if (__isset.action_from) {
				field.Name = "action_from";
				field.Type = TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Action_from);
				oprot.WriteFieldEnd();
			}
			if (__isset.action_acts_on) {
				field.Name = "action_acts_on";
				field.Type = TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Action_acts_on);
				oprot.WriteFieldEnd();
			}
			if (__isset.action_damage) {
				field.Name = "action_damage";
				field.Type = TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Action_damage);
				oprot.WriteFieldEnd();
			}
			field.Name = "client_version";
			field.Type = TType.String;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Client_version);
			oprot.WriteFieldEnd();
			// The platform ID is sent as its underlying integer, and only when flagged.
			if (__isset.platform_id) {
				field.Name = "platform_id";
				field.Type = TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Platform_id);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Mirrors Write: required fields always, optional fields only when flagged, so the text
		/// shows what would be sent.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("EventBattleActions(");
			__sb.Append(", EventId: ");
			__sb.Append(this.EventId);
			__sb.Append(", PlayerId: ");
			__sb.Append(this.PlayerId);
			__sb.Append(", InstanceId: ");
			__sb.Append(this.InstanceId);
			__sb.Append(", NetworkId: ");
			__sb.Append(this.NetworkId);
			__sb.Append(", GameId: ");
			__sb.Append(this.GameId);
			__sb.Append(", ZoneId: ");
			__sb.Append(this.ZoneId);
			__sb.Append(", Battle_uuid: ");
			__sb.Append(this.Battle_uuid);
			__sb.Append(", Battle_action: ");
			__sb.Append(this.Battle_action);
			__sb.Append(", Wave: ");
			__sb.Append(this.Wave);
			if (__isset.action_from) {
				__sb.Append(", Action_from: ");
				__sb.Append(this.Action_from);
			}
			if (__isset.action_acts_on) {
				__sb.Append(", Action_acts_on: ");
				__sb.Append(this.Action_acts_on);
			}
			if (__isset.action_damage) {
				__sb.Append(", Action_damage: ");
				__sb.Append(this.Action_damage);
			}
			__sb.Append(", Client_version: ");
			__sb.Append(this.Client_version);
			if (__isset.platform_id) {
				__sb.Append(", Platform_id: ");
				__sb.Append(this.Platform_id);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

		/// <summary>
		/// Replaces the flag struct with a fresh default one, turning all four presence flags
		/// false. Backing values and all required properties are kept; for example, after setting
		/// Action_damage to 50 and calling Reset, Action_damage still returns 50, but Write omits
		/// field 12 until it is set again.
		/// </summary>
		public void Reset()
		{
			this.__isset = new Isset();
		}


		/// <summary>
		/// PlayerId has no presence flag in this class, so this is a plain assignment.
		/// </summary>
		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

		/// <summary>
		/// Not one of the Thrift fields: Read, Write, ToString and Reset leave it alone, so it
		/// never travels over the protocol.
		/// </summary>
		public int Environment { get; set; }
	}

}
