/*
 * Holds one device-information tracking event and moves it to and from a Thrift protocol. Its 32
 * properties cover ids, device, screen, CPU, GPU, store and advertiser values. The constructor
 * presets EventId from UnityDeviceInformationConstants.EVENT_ID, so a fresh instance already
 * carries that id before any other property is set. Write sends ids 1 to 32 in declaration order,
 * writing the ints always and the strings only when non-null, then a stop marker. Read loops over
 * field headers until that marker, assigns matching ids and types, and skips all else.
 */
using System;
using System.Text;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Thrift struct for the device information event: the hardware and screen of the player's device.
	/// </summary>
	[Serializable]
	public class UnityDeviceInformation : TAbstractBase, TBase, ITrackingEventID, ITrackingEventINGZ, ITrackingEventPINGZ
	{
		/// <summary>
		/// EventId is preset here so callers need not set it. Read overwrites it only if field 1
		/// arrives as an I32, and a setter can still replace it before Write.
		/// </summary>
		public UnityDeviceInformation()
		{
			EventId = UnityDeviceInformationConstants.EVENT_ID;
		}

		/// <summary>
		/// Wire ids follow declaration order, from EventId at 1 through Advertiser_vendor at 32,
		/// and Read's cases and Write's fields must use the same pairs.
		/// </summary>
		public int EventId { get; set; }
		public int GameId { get; set; }
		public int NetworkId { get; set; }
		public int InstanceId { get; set; }
		public int ZoneId { get; set; }
		public int PlayerId { get; set; }
		/// <summary>
		/// Client_timestamp is field 7 here but field 8 in ShopLoaded, so ids are specific to each
		/// struct.
		/// </summary>
		public int Client_timestamp { get; set; }
		public string Account_hash { get; set; }
		public int Platform_id { get; set; }
		/// <summary>
		/// Device_id is typed DeviceType but is read and written as a plain I32 through a cast.
		/// </summary>
		public DeviceType Device_id { get; set; }
		public string Device_unique_id { get; set; }
		public string Device_language { get; set; }
		public string Device_os { get; set; }
		public string Device_model { get; set; }
		/// <summary>
		/// Each screen value is a 32-bit int sent under its own id, from 15 for Screen_dpi through
		/// 19 for Screen_size_y.
		/// </summary>
		public int Screen_dpi { get; set; }
		public int Screen_resolution_x { get; set; }
		public int Screen_resolution_y { get; set; }
		public int Screen_size_x { get; set; }
		public int Screen_size_y { get; set; }
		public string Cpu_name { get; set; }
		public int Processor_count { get; set; }
		/// <summary>
		/// Memory amounts are 32-bit ints, so any figure stored here must fit within 2,147,483,647.
		/// </summary>
		public int Cpu_memory_total { get; set; }
		public int Cpu_memory_free { get; set; }
		/// <summary>
		/// Is_64bit is an int, not a bool, and goes out as whatever number it holds.
		/// </summary>
		public int Is_64bit { get; set; }
		/// <summary>
		/// The GPU text values are sent only when non-null, each under its own id: Gpu_name 25,
		/// Gpu_vendor 26 and Gpu_version 27.
		/// </summary>
		public string Gpu_name { get; set; }
		public string Gpu_vendor { get; set; }
		public string Gpu_version { get; set; }
		public int Gpu_memory { get; set; }
		public string Android_device_name { get; set; }
		/// <summary>
		/// Store_id sits at id 30 here, unlike ShopLoaded's StoreId at id 13; each struct keeps its
		/// own numbering.
		/// </summary>
		public int Store_id { get; set; }
		/// <summary>
		/// Advertiser_id and Advertiser_vendor take the last two ids, 31 and 32, so any id a reader
		/// sees above 32 falls to the default skip.
		/// </summary>
		public string Advertiser_id { get; set; }
		public string Advertiser_vendor { get; set; }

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
			// The loop ends only on a Stop header. Absent fields keep their current values, so on
			// a fresh instance EventId stays at the constructor's constant and the other
			// properties stay at 0 or null.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Each case reads only when the wire type matches the property's type; otherwise
				// Skip consumes the value so the next header lines up. For example, field 15 sent
				// as a String leaves Screen_dpi unchanged.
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
						if (field.Type == TType.String) { Account_hash = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 9:
						if (field.Type == TType.I32) { Platform_id = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 10:
						// The I32 read here is cast to DeviceType and Write casts it back, so the
						// number round-trips unchanged.
						if (field.Type == TType.I32) { Device_id = (DeviceType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 11:
						if (field.Type == TType.String) { Device_unique_id = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 12:
						if (field.Type == TType.String) { Device_language = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 13:
						if (field.Type == TType.String) { Device_os = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 14:
						if (field.Type == TType.String) { Device_model = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 15:
						if (field.Type == TType.I32) { Screen_dpi = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 16:
						if (field.Type == TType.I32) { Screen_resolution_x = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 17:
						if (field.Type == TType.I32) { Screen_resolution_y = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 18:
						if (field.Type == TType.I32) { Screen_size_x = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 19:
						if (field.Type == TType.I32) { Screen_size_y = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 20:
						if (field.Type == TType.String) { Cpu_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 21:
						if (field.Type == TType.I32) { Processor_count = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 22:
						if (field.Type == TType.I32) { Cpu_memory_total = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 23:
						if (field.Type == TType.I32) { Cpu_memory_free = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 24:
						if (field.Type == TType.I32) { Is_64bit = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 25:
						if (field.Type == TType.String) { Gpu_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 26:
						if (field.Type == TType.String) { Gpu_vendor = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 27:
						if (field.Type == TType.String) { Gpu_version = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 28:
						if (field.Type == TType.I32) { Gpu_memory = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 29:
						if (field.Type == TType.String) { Android_device_name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 30:
						if (field.Type == TType.I32) { Store_id = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 31:
						if (field.Type == TType.String) { Advertiser_id = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					case 32:
						if (field.Type == TType.String) { Advertiser_vendor = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
						break;
					// Unknown ids are skipped whole, so a payload with extra fields still fills
					// the 32 known properties.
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
			// The twenty int-valued fields, Device_id included, are always sent, so a zero on the
			// wire cannot be told apart from unset; the twelve strings are sent only when
			// non-null.
			oprot.WriteStructBegin(new TStruct("UnityDeviceInformation"));
			oprot.WriteFieldBegin(new TField("eventId", TType.I32, 1));
			// EventId is written as it stands, so the constructor's constant goes out unless a
			// caller or Read has replaced it.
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
			// An empty string passes this check and is sent, so it reads back as empty; only null
			// is left out.
			if (Account_hash != null)
			{
				oprot.WriteFieldBegin(new TField("account_hash", TType.String, 8));
				oprot.WriteString(Account_hash);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("platform_id", TType.I32, 9));
			oprot.WriteI32(Platform_id);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("device_id", TType.I32, 10));
			// Device_id goes out as its int value, the reverse of Read's cast.
			oprot.WriteI32((int)Device_id);
			oprot.WriteFieldEnd();
			if (Device_unique_id != null)
			{
				oprot.WriteFieldBegin(new TField("device_unique_id", TType.String, 11));
				oprot.WriteString(Device_unique_id);
				oprot.WriteFieldEnd();
			}
			if (Device_language != null)
			{
				oprot.WriteFieldBegin(new TField("device_language", TType.String, 12));
				oprot.WriteString(Device_language);
				oprot.WriteFieldEnd();
			}
			if (Device_os != null)
			{
				oprot.WriteFieldBegin(new TField("device_os", TType.String, 13));
				oprot.WriteString(Device_os);
				oprot.WriteFieldEnd();
			}
			if (Device_model != null)
			{
				oprot.WriteFieldBegin(new TField("device_model", TType.String, 14));
				oprot.WriteString(Device_model);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("screen_dpi", TType.I32, 15));
			// The screen values go out in the order dpi, resolution x, resolution y, size x, size
			// y, under ids 15 to 19.
			oprot.WriteI32(Screen_dpi);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("screen_resolution_x", TType.I32, 16));
			oprot.WriteI32(Screen_resolution_x);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("screen_resolution_y", TType.I32, 17));
			oprot.WriteI32(Screen_resolution_y);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("screen_size_x", TType.I32, 18));
			oprot.WriteI32(Screen_size_x);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("screen_size_y", TType.I32, 19));
			oprot.WriteI32(Screen_size_y);
			oprot.WriteFieldEnd();
			if (Cpu_name != null)
			{
				oprot.WriteFieldBegin(new TField("cpu_name", TType.String, 20));
				oprot.WriteString(Cpu_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("processor_count", TType.I32, 21));
			oprot.WriteI32(Processor_count);
			oprot.WriteFieldEnd();
			// Memory figures are written as 32-bit ints with no conversion, so Write sends exactly
			// what the caller stored.
			oprot.WriteFieldBegin(new TField("cpu_memory_total", TType.I32, 22));
			oprot.WriteI32(Cpu_memory_total);
			oprot.WriteFieldEnd();
			oprot.WriteFieldBegin(new TField("cpu_memory_free", TType.I32, 23));
			oprot.WriteI32(Cpu_memory_free);
			oprot.WriteFieldEnd();
			// Is_64bit is sent as a full I32, so any value, not just 0 or 1, reaches the reader.
			oprot.WriteFieldBegin(new TField("is_64bit", TType.I32, 24));
			oprot.WriteI32(Is_64bit);
			oprot.WriteFieldEnd();
			if (Gpu_name != null)
			{
				oprot.WriteFieldBegin(new TField("gpu_name", TType.String, 25));
				oprot.WriteString(Gpu_name);
				oprot.WriteFieldEnd();
			}
			if (Gpu_vendor != null)
			{
				oprot.WriteFieldBegin(new TField("gpu_vendor", TType.String, 26));
				oprot.WriteString(Gpu_vendor);
				oprot.WriteFieldEnd();
			}
			if (Gpu_version != null)
			{
				oprot.WriteFieldBegin(new TField("gpu_version", TType.String, 27));
				oprot.WriteString(Gpu_version);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("gpu_memory", TType.I32, 28));
			oprot.WriteI32(Gpu_memory);
			oprot.WriteFieldEnd();
			// Android_device_name is sent only when non-null; if a caller leaves it null, field 29
			// is simply absent and a fresh reader keeps it null.
			if (Android_device_name != null)
			{
				oprot.WriteFieldBegin(new TField("android_device_name", TType.String, 29));
				oprot.WriteString(Android_device_name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldBegin(new TField("store_id", TType.I32, 30));
			oprot.WriteI32(Store_id);
			oprot.WriteFieldEnd();
			if (Advertiser_id != null)
			{
				oprot.WriteFieldBegin(new TField("advertiser_id", TType.String, 31));
				oprot.WriteString(Advertiser_id);
				oprot.WriteFieldEnd();
			}
			if (Advertiser_vendor != null)
			{
				oprot.WriteFieldBegin(new TField("advertiser_vendor", TType.String, 32));
				oprot.WriteString(Advertiser_vendor);
				oprot.WriteFieldEnd();
			}
			// The stop marker ends Read's loop; without it a reader would run into the bytes after
			// this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Appending a null string adds nothing, so an empty slot after a label means null or
			// empty. Device_id is appended through its own ToString.
			var __sb = new StringBuilder("UnityDeviceInformation(");
			__sb.Append("EventId: ").Append(EventId);
			__sb.Append(", GameId: ").Append(GameId);
			__sb.Append(", NetworkId: ").Append(NetworkId);
			__sb.Append(", InstanceId: ").Append(InstanceId);
			__sb.Append(", ZoneId: ").Append(ZoneId);
			__sb.Append(", PlayerId: ").Append(PlayerId);
			__sb.Append(", Client_timestamp: ").Append(Client_timestamp);
			__sb.Append(", Account_hash: ").Append(Account_hash);
			__sb.Append(", Platform_id: ").Append(Platform_id);
			__sb.Append(", Device_id: ").Append(Device_id);
			__sb.Append(", Device_unique_id: ").Append(Device_unique_id);
			__sb.Append(", Device_language: ").Append(Device_language);
			__sb.Append(", Device_os: ").Append(Device_os);
			__sb.Append(", Device_model: ").Append(Device_model);
			__sb.Append(", Screen_dpi: ").Append(Screen_dpi);
			__sb.Append(", Screen_resolution_x: ").Append(Screen_resolution_x);
			__sb.Append(", Screen_resolution_y: ").Append(Screen_resolution_y);
			__sb.Append(", Screen_size_x: ").Append(Screen_size_x);
			__sb.Append(", Screen_size_y: ").Append(Screen_size_y);
			__sb.Append(", Cpu_name: ").Append(Cpu_name);
			__sb.Append(", Processor_count: ").Append(Processor_count);
			__sb.Append(", Cpu_memory_total: ").Append(Cpu_memory_total);
			__sb.Append(", Cpu_memory_free: ").Append(Cpu_memory_free);
			__sb.Append(", Is_64bit: ").Append(Is_64bit);
			__sb.Append(", Gpu_name: ").Append(Gpu_name);
			__sb.Append(", Gpu_vendor: ").Append(Gpu_vendor);
			__sb.Append(", Gpu_version: ").Append(Gpu_version);
			__sb.Append(", Gpu_memory: ").Append(Gpu_memory);
			__sb.Append(", Android_device_name: ").Append(Android_device_name);
			__sb.Append(", Store_id: ").Append(Store_id);
			__sb.Append(", Advertiser_id: ").Append(Advertiser_id);
			__sb.Append(", Advertiser_vendor: ").Append(Advertiser_vendor);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
