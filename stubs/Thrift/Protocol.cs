// Replacement for the Thrift runtime's synchronous struct API (Thrift.Protocol), written from the
// tracking events' Read/Write methods: struct and field markers, i32, double and string values,
// skipping of unknown fields, and a binary protocol that writes them to and reads them from a stream.
using System;
using System.IO;
using System.Text;

namespace Thrift.Protocol
{
	public enum TType : byte
	{
		Stop = 0,
		Void = 1,
		Bool = 2,
		Byte = 3,
		Double = 4,
		I16 = 6,
		I32 = 8,
		I64 = 10,
		String = 11,
		Struct = 12,
		Map = 13,
		Set = 14,
		List = 15
	}

	public struct TStruct
	{
		public TStruct(string pName) { Name = pName; }
		public string Name { get; set; }
	}

	public struct TField
	{
		public TField(string pName, TType pType, short pId) { Name = pName; Type = pType; ID = pId; }
		public string Name { get; set; }
		public TType Type { get; set; }
		public short ID { get; set; }
	}

	/// <summary>A struct that writes itself to and reads itself from a protocol.</summary>
	public interface TBase : TAbstractBase
	{
		void Read(TProtocol iprot);
	}

	public interface TAbstractBase
	{
		void Write(TProtocol oprot);
	}

	public class TProtocolException : Exception
	{
		public const int UNKNOWN = 0;
		public const int INVALID_DATA = 1;
		public const int NEGATIVE_SIZE = 2;
		public const int SIZE_LIMIT = 3;
		public const int BAD_VERSION = 4;

		public TProtocolException(int pType) : base("Thrift protocol error " + pType) { Type = pType; }
		public TProtocolException(int pType, string pMessage) : base(pMessage) { Type = pType; }

		public int Type { get; private set; }
	}

	public abstract class TProtocol
	{
		public abstract void WriteStructBegin(TStruct pStruct);
		public abstract void WriteStructEnd();
		public abstract void WriteFieldBegin(TField pField);
		public abstract void WriteFieldEnd();
		public abstract void WriteFieldStop();
		public abstract void WriteByte(sbyte pValue);
		public abstract void WriteI32(int pValue);
		public abstract void WriteI64(long pValue);
		public abstract void WriteDouble(double pValue);
		public abstract void WriteString(string pValue);

		public abstract TStruct ReadStructBegin();
		public abstract void ReadStructEnd();
		public abstract TField ReadFieldBegin();
		public abstract void ReadFieldEnd();
		public abstract sbyte ReadByte();
		public abstract short ReadI16();
		public abstract int ReadI32();
		public abstract long ReadI64();
		public abstract double ReadDouble();
		public abstract string ReadString();
	}

	/// <summary>Thrift's binary encoding (big-endian numbers, length-prefixed UTF-8 strings) over a stream.</summary>
	public class TBinaryProtocol : TProtocol
	{
		private readonly Stream _stream;

		public TBinaryProtocol(Stream pStream)
		{
			_stream = pStream;
		}

		public override void WriteStructBegin(TStruct pStruct) { }
		public override void WriteStructEnd() { }

		public override void WriteFieldBegin(TField pField)
		{
			_stream.WriteByte((byte)pField.Type);
			WriteBigEndian(pField.ID, 2);
		}

		public override void WriteFieldEnd() { }
		public override void WriteFieldStop() { _stream.WriteByte((byte)TType.Stop); }
		public override void WriteByte(sbyte pValue) { _stream.WriteByte((byte)pValue); }
		public override void WriteI32(int pValue) { WriteBigEndian(pValue, 4); }
		public override void WriteI64(long pValue) { WriteBigEndian(pValue, 8); }
		public override void WriteDouble(double pValue) { WriteBigEndian(BitConverter.DoubleToInt64Bits(pValue), 8); }

		public override void WriteString(string pValue)
		{
			// A null string is written here as an empty one (a zero length and no bytes); Thrift's
			// binary protocol passes it to Encoding.UTF8.GetBytes, which throws
			// ArgumentNullException.
			byte[] lBytes = Encoding.UTF8.GetBytes(pValue ?? string.Empty);
			WriteI32(lBytes.Length);
			_stream.Write(lBytes, 0, lBytes.Length);
		}

		public override TStruct ReadStructBegin() { return new TStruct(); }
		public override void ReadStructEnd() { }

		public override TField ReadFieldBegin()
		{
			TType lType = (TType)ReadBytes(1)[0];
			return lType == TType.Stop ? new TField(null, TType.Stop, 0) : new TField(null, lType, ReadI16());
		}

		public override void ReadFieldEnd() { }
		public override sbyte ReadByte() { return (sbyte)ReadBytes(1)[0]; }
		public override short ReadI16() { return (short)ReadBigEndian(2); }
		public override int ReadI32() { return (int)ReadBigEndian(4); }
		public override long ReadI64() { return ReadBigEndian(8); }
		public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadBigEndian(8)); }

		public override string ReadString()
		{
			int lLength = ReadI32();
			if (lLength < 0) throw new TProtocolException(TProtocolException.NEGATIVE_SIZE);
			return Encoding.UTF8.GetString(ReadBytes(lLength));
		}

		private void WriteBigEndian(long pValue, int pSize)
		{
			for (int i = pSize - 1; i >= 0; i--) _stream.WriteByte((byte)(pValue >> (8 * i)));
		}

		private long ReadBigEndian(int pSize)
		{
			byte[] lBytes = ReadBytes(pSize);
			long lValue = 0;
			foreach (byte lByte in lBytes) lValue = (lValue << 8) | lByte;
			// Sign-extend values narrower than 64 bits.
			int lShift = 64 - 8 * pSize;
			return (lValue << lShift) >> lShift;
		}

		private byte[] ReadBytes(int pCount)
		{
			byte[] lBytes = new byte[pCount];
			int lRead = 0;
			while (lRead < pCount)
			{
				int lN = _stream.Read(lBytes, lRead, pCount - lRead);
				// Running out of stream throws a TProtocolException here; Thrift reads through its
				// transport, which throws a TTransportException at end of file.
				if (lN <= 0) throw new TProtocolException(TProtocolException.INVALID_DATA, "End of stream");
				lRead += lN;
			}
			return lBytes;
		}
	}

	public static class TProtocolUtil
	{
		/// <summary>Reads past one value of the given type, so an unknown or mistyped field is left out.</summary>
		public static void Skip(TProtocol pProtocol, TType pType)
		{
			switch (pType)
			{
				case TType.Bool:
				case TType.Byte: pProtocol.ReadByte(); break;
				case TType.I16: pProtocol.ReadI16(); break;
				case TType.I32: pProtocol.ReadI32(); break;
				case TType.I64: pProtocol.ReadI64(); break;
				case TType.Double: pProtocol.ReadDouble(); break;
				case TType.String: pProtocol.ReadString(); break;
				case TType.Struct:
					pProtocol.ReadStructBegin();
					while (true)
					{
						TField lField = pProtocol.ReadFieldBegin();
						if (lField.Type == TType.Stop) break;
						Skip(pProtocol, lField.Type);
						pProtocol.ReadFieldEnd();
					}
					pProtocol.ReadStructEnd();
					break;
				// Maps, sets and lists also land here and throw; Thrift's own Skip reads past
				// their elements.
				default: throw new TProtocolException(TProtocolException.INVALID_DATA, "Cannot skip type " + pType);
			}
		}
	}
}
