// Stand-in for the game server: the client's frame layout (Core.Net.LebaConnectionProtocol), a
// 4-byte marker holding the command id and a 4-byte length counting itself and the payload, both
// big-endian, then the protobuf payload.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	public class Frame
	{
		private const int MARKER_SIZE = 4;
		private const int DATA_INT_SIZE = 4;

		public Frame(int pCommandId, byte[] pPayload)
		{
			CommandId = pCommandId;
			Payload = pPayload ?? new byte[0];
		}

		public int CommandId { get; private set; }

		public byte[] Payload { get; private set; }

		public byte[] ToBytes()
		{
			byte[] lData = new byte[MARKER_SIZE + DATA_INT_SIZE + Payload.Length];
			BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(lData, 0, MARKER_SIZE), CommandId);
			BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(lData, MARKER_SIZE, DATA_INT_SIZE), DATA_INT_SIZE + Payload.Length);
			Payload.CopyTo(lData, MARKER_SIZE + DATA_INT_SIZE);
			return lData;
		}

		/// <summary>
		/// Takes every complete frame out of pBuffer; an incomplete rest stays in it for the bytes
		/// still to come.
		/// </summary>
		public static List<Frame> ReadAll(MemoryStream pBuffer)
		{
			List<Frame> lFrames = new List<Frame>();
			byte[] lData = pBuffer.ToArray();
			int lPosition = 0;
			while (lData.Length - lPosition >= MARKER_SIZE + DATA_INT_SIZE)
			{
				int lCommandId = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(lData, lPosition, MARKER_SIZE));
				int lPayloadLength = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(lData, lPosition + MARKER_SIZE, DATA_INT_SIZE)) - DATA_INT_SIZE;
				if (lData.Length - lPosition - MARKER_SIZE - DATA_INT_SIZE < lPayloadLength)
				{
					break;
				}
				byte[] lPayload = new byte[lPayloadLength];
				Array.Copy(lData, lPosition + MARKER_SIZE + DATA_INT_SIZE, lPayload, 0, lPayloadLength);
				lFrames.Add(new Frame(lCommandId, lPayload));
				lPosition += MARKER_SIZE + DATA_INT_SIZE + lPayloadLength;
			}

			pBuffer.SetLength(0);
			pBuffer.Write(lData, lPosition, lData.Length - lPosition);
			return lFrames;
		}
	}
}
