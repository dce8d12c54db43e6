/*
 * Converts protobuf messages to and from byte arrays through one shared GameSerializer. Also maps
 * between the network ProtoColor, with 0–255 channels, and Unity's Color, with 0–1 channels.
 */
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using ElroRia.Hellraiser.Net.Generated;
using UnityEngine;

namespace ElroRia.RockyCore.ProtobufNet.Utils
{
	static class ProtoHelper
	{
        private static GameSerializer m_serializer = new GameSerializer();

		public static byte[] SerializeProtoObject<T>(T obj) where T : IExtensible
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
                m_serializer.Serialize(memoryStream, obj);
				return memoryStream.ToArray();
			}
		}

		public static T DeserializeProtoObject<T>(byte[] bytes)
		{
			MemoryStream memoryStream = new MemoryStream(bytes);
			try
			{
                // A failure is logged with the target type and then thrown again. The finally
                // block disposes the stream either way.
                T deserializedObject = (T) m_serializer.Deserialize(memoryStream, null, typeof(T));
				return deserializedObject;
			}
			catch (System.Exception ex)
			{
                Debug.LogError("DeserializeProtoObject of type: " + typeof(T) + " for data: " + bytes + " with exception: " + ex);
                throw ex;
			}
            finally
            {
                memoryStream.Dispose();
            }
		}

		public static Color ConvertColor(this ProtoColor pNetColor)
		{
			// For example, r = 128 gives 128 / 255f ≈ 0.502.
			return new Color(pNetColor.r / 255f, pNetColor.g / 255f, pNetColor.b / 255f, pNetColor.a / 255f);
		}

		public static ProtoColor ConvertColor(this Color pColor)
		{
			// Each channel is scaled back and rounded, so 0.502 * 255 ≈ 128.01 gives 128 and the
			// round trip keeps the value.
			ProtoColor pNetColor = new ProtoColor {r = Mathf.RoundToInt(pColor.r * 255f), g = Mathf.RoundToInt(pColor.g * 255f), b = Mathf.RoundToInt(pColor.b * 255f), a = Mathf.RoundToInt(pColor.a * 255f) };
			return pNetColor;
		}
	}
}
