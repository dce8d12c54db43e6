/*
 * Holds one client error record as a Thrift struct and converts it to and from a TProtocol stream.
 * Fourteen numbered fields map to properties; ten are required, and four (player, instance,
 * network and zone IDs) are optional, each with a flag in __isset that its setter raises. Read
 * fills the properties from the stream and then rejects the record if any required field did not
 * arrive. Write emits required fields every time and optional ones only when flagged. ToString
 * follows the same flag rules, so its text matches what Write would send.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Thrift.Protocol;

namespace ElroRia.Infernals.Tracking
{
	/// <summary>
	/// Marked serializable so an instance, including its __isset flags, can also go through .NET
	/// serialization apart from Thrift.
	/// </summary>
	[Serializable]
	public class ClientError : TAbstractBase, TBase, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventID, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventINGZ, ElroRia.Hellraiser.Tracking.CoreTrackingPartials.ITrackingEventPINGZ
	{
		/// <summary>
		/// Backing fields for the four optional IDs; they are private so every assignment passes
		/// through a setter that also marks the field as present.
		/// </summary>
		private int _playerId;
		private int _instanceId;
		private int _networkId;
		private int _zoneId;
		/// <summary>
		/// Presence flags for the optional fields, read by Write and ToString. A flag turns true on
		/// any assignment, including 0, and nothing in this class turns it back to false, so once
		/// set the field is sent on every later Write.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool playerId;
			public bool instanceId;
			public bool networkId;
			public bool zoneId;
		}

		/// <summary>
		/// Defaults EventId to 1000 so an instance built without arguments still carries a value
		/// for required field 1.
		/// </summary>
		public ClientError() {
			this.EventId = 1000;
		}

		/// <summary>
		/// Chains to the default constructor first, so the 1000 default is overwritten by eventId
		/// right away. None of the four optional IDs is assigned here, so a record built only
		/// through this constructor writes none of fields 2, 3, 4 or 6.
		/// </summary>
		public ClientError(int eventId, int gameId, string account_hash, int timestamp, PlatformType platform_id, string connection_type_name, string system, int errorId, string errorDescription, string stackTrace) : this() {
			this.EventId = eventId;
			this.GameId = gameId;
			this.Account_hash = account_hash;
			this.Timestamp = timestamp;
			this.Platform_id = platform_id;
			this.Connection_type_name = connection_type_name;
			this.System = system;
			this.ErrorId = errorId;
			this.ErrorDescription = errorDescription;
			this.StackTrace = stackTrace;
		}

		/// <summary>
		/// Required fields are plain auto-properties with no presence flag; Write always sends
		/// them, and a string left null is passed to the protocol as null.
		/// </summary>
		public int EventId { get; set; }

		/// <summary>
		/// Assigning PlayerId, whether directly, through SetPlayerId or during Read, is what makes
		/// Write include field 2.
		/// </summary>
		public int PlayerId
		{
			get
			{
				return _playerId;
			}
			set
			{
				__isset.playerId = true;
				this._playerId = value;
			}
		}

		public int InstanceId
		{
			get
			{
				return _instanceId;
			}
			set
			{
				__isset.instanceId = true;
				this._instanceId = value;
			}
		}

		public int NetworkId
		{
			get
			{
				return _networkId;
			}
			set
			{
				__isset.networkId = true;
				this._networkId = value;
			}
		}

		public int GameId { get; set; }

		public int ZoneId
		{
			get
			{
				return _zoneId;
			}
			set
			{
				__isset.zoneId = true;
				this._zoneId = value;
			}
		}

		public string Account_hash { get; set; }

		public int Timestamp { get; set; }

		/// <summary>
		/// Stored as the PlatformType enum but carried on the wire as a 32-bit integer; Read casts
		/// whatever integer arrives, so a number with no named enum member still ends up here.
		/// </summary>
		public PlatformType Platform_id { get; set; }

		public string Connection_type_name { get; set; }

		public string System { get; set; }

		public int ErrorId { get; set; }

		public string ErrorDescription { get; set; }

		public string StackTrace { get; set; }

		/// <summary>
		/// Parses one ClientError struct. It reads fields until the Stop marker, dispatches on
		/// field ID, and accepts a field only when its wire type matches the expected one. Values
		/// land in the properties as they arrive, so if an exception is thrown the object may be
		/// partly filled.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			// Local flags cover only the ten required fields; optional fields need none because
			// their setters update __isset instead.
			bool isset_eventId = false;
			bool isset_gameId = false;
			bool isset_account_hash = false;
			bool isset_timestamp = false;
			bool isset_platform_id = false;
			bool isset_connection_type_name = false;
			bool isset_system = false;
			bool isset_errorId = false;
			bool isset_errorDescription = false;
			bool isset_stackTrace = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A Stop field ends the struct; this break is the loop's only normal exit.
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
							// A known ID with the wrong wire type is skipped rather than failing,
							// and its required flag stays false. For example, field 1 sent as a
							// string leaves EventId at its earlier value, and the check after the
							// loop then throws.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							PlayerId = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							InstanceId = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32) {
							NetworkId = iprot.ReadI32();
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
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String) {
							Account_hash = iprot.ReadString();
							isset_account_hash = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32) {
							Timestamp = iprot.ReadI32();
							isset_timestamp = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32) {
							Platform_id = (PlatformType)iprot.ReadI32();
							isset_platform_id = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.String) {
							Connection_type_name = iprot.ReadString();
							isset_connection_type_name = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.String) {
							System = iprot.ReadString();
							isset_system = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32) {
							ErrorId = iprot.ReadI32();
							isset_errorId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.String) {
							ErrorDescription = iprot.ReadString();
							isset_errorDescription = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.String) {
							StackTrace = iprot.ReadString();
							isset_stackTrace = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped, so a stream carrying fields this struct does
					// not define still parses.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Presence checks run only after ReadStructEnd, so the whole struct is consumed before
			// a missing required field is reported; every missing field raises the same
			// INVALID_DATA error, which does not say which one was absent.
			if (!isset_eventId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_gameId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_account_hash)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_timestamp)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_platform_id)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_connection_type_name)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_system)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_errorId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_errorDescription)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_stackTrace)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
		}

		/// <summary>
		/// Writes fields in ascending ID order and ends with a Stop marker so a reader's loop knows
		/// where the struct ends.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("ClientError");
			oprot.WriteStructBegin(struc);
			// One TField instance is reused for every field; each block overwrites its name, type
			// and ID before WriteFieldBegin.
			TField field = new TField();
			field.Name = "eventId";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EventId);
			oprot.WriteFieldEnd();
			// Optional fields are emitted only when flagged, matching the reader, which accepts
			// their absence.
			if (__isset.playerId) {
				field.Name = "playerId";
				field.Type = TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerId);
				oprot.WriteFieldEnd();
			}
			if (__isset.instanceId) {
				field.Name = "instanceId";
				field.Type = TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(InstanceId);
				oprot.WriteFieldEnd();
			}
			if (__isset.networkId) {
				field.Name = "networkId";
				field.Type = TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NetworkId);
				oprot.WriteFieldEnd();
			}
			field.Name = "gameId";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(GameId);
			oprot.WriteFieldEnd();
			if (__isset.zoneId) {
				field.Name = "zoneId";
				field.Type = TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ZoneId);
				oprot.WriteFieldEnd();
			}
			field.Name = "account_hash";
			field.Type = TType.String;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Account_hash);
			oprot.WriteFieldEnd();
			field.Name = "timestamp";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Timestamp);
			oprot.WriteFieldEnd();
			field.Name = "platform_id";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			// The enum goes out as its underlying integer, which Read casts back.
			oprot.WriteI32((int)Platform_id);
			oprot.WriteFieldEnd();
			field.Name = "connection_type_name";
			field.Type = TType.String;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Connection_type_name);
			oprot.WriteFieldEnd();
			field.Name = "system";
			field.Type = TType.String;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(System);
			oprot.WriteFieldEnd();
			field.Name = "errorId";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ErrorId);
			oprot.WriteFieldEnd();
			field.Name = "errorDescription";
			field.Type = TType.String;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(ErrorDescription);
			oprot.WriteFieldEnd();
			field.Name = "stackTrace";
			field.Type = TType.String;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(StackTrace);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a debug string with the same presence rules as Write: optional IDs appear only
		/// when flagged, required ones always, with strings appended as they are.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("ClientError(");
			__sb.Append(", EventId: ");
			__sb.Append(this.EventId);
			if (__isset.playerId) {
				__sb.Append(", PlayerId: ");
				__sb.Append(this.PlayerId);
			}
			if (__isset.instanceId) {
				__sb.Append(", InstanceId: ");
				__sb.Append(this.InstanceId);
			}
			if (__isset.networkId) {
				__sb.Append(", NetworkId: ");
				__sb.Append(this.NetworkId);
			}
			__sb.Append(", GameId: ");
			__sb.Append(this.GameId);
			if (__isset.zoneId) {
				__sb.Append(", ZoneId: ");
				__sb.Append(this.ZoneId);
			}
			__sb.Append(", Account_hash: ");
			__sb.Append(this.Account_hash);
			__sb.Append(", Timestamp: ");
			__sb.Append(this.Timestamp);
			__sb.Append(", Platform_id: ");
			__sb.Append(this.Platform_id);
			__sb.Append(", Connection_type_name: ");
			__sb.Append(this.Connection_type_name);
			__sb.Append(", System: ");
			__sb.Append(this.System);
			__sb.Append(", ErrorId: ");
			__sb.Append(this.ErrorId);
			__sb.Append(", ErrorDescription: ");
			__sb.Append(this.ErrorDescription);
			__sb.Append(", StackTrace: ");
			__sb.Append(this.StackTrace);
			__sb.Append(")");
			return __sb.ToString();
		}

		/// <summary>
		/// Goes through the PlayerId setter, so it also marks field 2 as present.
		/// </summary>
		public void SetPlayerId(int playerId)
		{
			PlayerId = playerId;
		}

	}

}
